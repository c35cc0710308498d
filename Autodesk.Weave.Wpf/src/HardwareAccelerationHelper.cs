/*
 * Decides once whether the machine renders with GPU hardware, and caches the answer. The property
 * first reads the WPF render tier. Only when that shows no hardware tier does it fall back to
 * asking DXGI, through COM interop, whether any adapter reports dedicated video memory. The DXGI
 * path creates a factory, walks the adapters by index, reads each adapter's description and
 * releases every COM object it obtained, whatever the outcome. The interfaces and structs below
 * mirror the native DXGI declarations only as far as that path needs.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Media;

namespace Autodesk.Weave.Wpf
{
    internal static class HardwareAccelerationHelper
    {
        /// <summary>
        /// Null until the first read of IsHardwareAccelerated; after that it holds the computed
        /// answer, so neither the render tier nor DXGI is queried again.
        /// </summary>
        private static bool? _isHardwareAccelerated;
        public static bool IsHardwareAccelerated
        {
            get
            {
                // The tier sits in the high word of RenderCapability.Tier, so shifting right by 16
                // gives the tier number; for example 0x00020000 >> 16 is 2. Because ||
                // short-circuits, the DXGI interop runs only when that number is 0.
                if( !_isHardwareAccelerated.HasValue )
                {
                    // if software tier is greater than 0 it means we are either using a 
                    // discrete gpu card or an integrated gpu card.
                    var isIntegratedOrDiscreteGpu = ( RenderCapability.Tier >> 16 ) > 0;

                    // no integrated or discrete gpu cards found, so let's check dedicated gpu memory 
                    _isHardwareAccelerated = isIntegratedOrDiscreteGpu || HasDedicatedVideoMemory();
                }

                // The field always has a value by this point, so the false default is never what
                // gets returned.
                return _isHardwareAccelerated.GetValueOrDefault( false );
            }
        }

        #region DXGI hardware acceleration detection

        // Note: This unmanaged approach is the most effective available. There are two primary sources of error avoided here:
        //
        //       1. Multiple video cards on a machine could result in the incorrect card being identified according to RenderingCapability.Tier.
        //
        //       2. Running on a virtual machine running off the host's resources could result in RenderCapability.Tier > 0 and also not indicate correctly.
        //
        private static bool HasDedicatedVideoMemory()
        {
            // Declared outside the try so the outer finally can release the factory on every exit,
            // including the early returns and any rethrown exception.
            IDXGIFactory1 factory = null;

            try
            {
                const string IDXGIFactory1Guid = "770aae78-f26f-4dba-a829-253c83d1b387";
                Guid riid = new Guid( IDXGIFactory1Guid );

                // A negative HRESULT or a null out value both mean no factory, and this is
                // reported as no dedicated memory rather than as an error.
                if( !Succeeded( CreateDXGIFactory1( in riid, out object ppDxgiFactory ) )
                    || ppDxgiFactory == null )
                {
                    return false;
                }

                // Casting the runtime callable wrapper to IDXGIFactory1 queries the COM object for
                // that interface, and the cast throws if the object does not support it.
                factory = (IDXGIFactory1)ppDxgiFactory;

                // Adapters are enumerated by index from 0. The loop ends at the first index that
                // fails or yields null, and the bound of 100 caps it even if enumeration never
                // fails.
                for( uint i = 0; i < 100; ++i )
                {
                    IDXGIAdapter1 adapter = null;

                    try
                    {
                        if( !Succeeded( factory.EnumAdapters1( i, out adapter ) )
                            || adapter == null )
                        {
                            break;
                        }

                        // Returns on the first adapter whose GetDesc1 succeeds with nonzero
                        // dedicated video memory. An adapter whose GetDesc1 fails is skipped, not
                        // treated as the end of the list.
                        if( Succeeded( adapter.GetDesc1( out DXGI_ADAPTER_DESC1 adapterDesc ) )
                            && adapterDesc.DedicatedVideoMemory.ToUInt64() > 0UL )
                        {
                            return true;
                        }
                    }
                    catch( COMException ex )
                    {
                        // A COM exception carrying DXGI_ERROR_NOT_FOUND is treated like running
                        // past the last adapter. Any other COM error propagates to the caller
                        // after both finally blocks have released their objects.
                        if( ex.HResult == DXGI_ERROR_NOT_FOUND )
                            break;

                        throw;
                    }
                    finally
                    {
                        // Runs on every iteration, so each adapter's wrapper is released whether
                        // the loop continues, breaks, returns true or throws.
                        if( adapter != null )
                            Marshal.ReleaseComObject( adapter );
                    }
                }

                return false;
            }
            finally
            {
                if( factory != null )
                    Marshal.ReleaseComObject( factory );
            }
        }

        /// <summary>
        /// HRESULTs signal failure with a negative value, so zero and positive success codes both
        /// count as success.
        /// </summary>
        private static bool Succeeded( int result )
        {
            return result >= 0;
        }

        /// <summary>
        /// With InterfaceIsIUnknown, each method's position in the declaration decides which vtable
        /// slot it calls. Members must therefore stay in native order, and none may be removed,
        /// even ones this code never calls. PreserveSig hands back the raw HRESULT instead of
        /// throwing.
        /// </summary>
        [ComImport]
        [Guid( "770aae78-f26f-4dba-a829-253c83d1b387" )]
        [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
        private interface IDXGIFactory1
        {
            [PreserveSig]
            int SetPrivateData();

            [PreserveSig]
            int SetPrivateDataInterface();

            [PreserveSig]
            int GetPrivateData();

            [PreserveSig]
            int GetParent(
                [In]
                in Guid riid,
                [MarshalAs( UnmanagedType.Interface ), Out]
                out object ppParent );

            [PreserveSig]
            int EnumAdapters(
                uint Adapter,
                [MarshalAs( UnmanagedType.Interface ), Out]
                out IDXGIAdapter pAdapter );

            [PreserveSig]
            int MakeWindowAssociation(
                IntPtr WindowHandle,
                uint Flags );

            [PreserveSig]
            int GetWindowAssociation(
                [Out]
                out IntPtr pWindowHandle );

            [PreserveSig]
            int CreateSwapChain(
                IntPtr pDevice,
                IntPtr pDesc,
                out IntPtr ppSwapChain );

            [PreserveSig]
            int CreateSoftwareAdapter(
                IntPtr Module,
                [MarshalAs( UnmanagedType.Interface ), Out]
                out IDXGIAdapter pAdapter );

            [PreserveSig]
            int EnumAdapters1(
                uint Adapter,
                [MarshalAs( UnmanagedType.Interface ), Out]
                out IDXGIAdapter1 pAdapter );
        }

        /// <summary>
        /// Used only to type the out parameters of EnumAdapters and CreateSoftwareAdapter on
        /// IDXGIFactory1; this code never calls through it.
        /// </summary>
        [ComImport]
        [Guid( IDXGIAdapterGuid )]
        [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
        private interface IDXGIAdapter
        {
            [PreserveSig]
            int SetPrivateData();

            [PreserveSig]
            int SetPrivateDataInterface();

            [PreserveSig]
            int GetPrivateData();

            [PreserveSig]
            int GetParent(
                [In]
                in Guid riid,
                [Out, MarshalAs( UnmanagedType.IUnknown )]
                out object ppParent );

            [PreserveSig]
            int EnumOutputs(
                uint Output,
                out nint pOutput );

            [PreserveSig]
            int GetDesc(
                [Out]
                out DXGI_ADAPTER_DESC Desc );

            [PreserveSig]
            int CheckInterfaceSupport(
                [In]
                in Guid InterfaceName,
                [Out]
                out long pUMDVersion );
        }

        /// <summary>
        /// Repeats the IDXGIAdapter members in the same slot order before GetDesc1, because a COM
        /// interop interface must list every inherited slot itself.
        /// </summary>
        [ComImport]
        [Guid( IDXGIAdapter1Guid )]
        [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
        private interface IDXGIAdapter1
        {
            [PreserveSig]
            int SetPrivateData();

            [PreserveSig]
            int SetPrivateDataInterface();

            [PreserveSig]
            int GetPrivateData();

            [PreserveSig]
            int GetParent(
                [In]
                in Guid riid,
                [Out, MarshalAs( UnmanagedType.IUnknown )]
                out object ppParent );

            [PreserveSig]
            int EnumOutputs(
                uint Output,
                out nint pOutput );

            [PreserveSig]
            int GetDesc(
                [Out]
                out DXGI_ADAPTER_DESC Desc );

            [PreserveSig]
            int CheckInterfaceSupport(
                [In]
                in Guid InterfaceName,
                [Out]
                out long pUMDVersion );

            [PreserveSig]
            int GetDesc1(
                [Out]
                out DXGI_ADAPTER_DESC1 Desc );
        }

        /// <summary>
        /// Sequential layout with Unicode strings lets the marshaller copy the native description.
        /// Description is an inline 128-character buffer, and the UIntPtr fields follow the
        /// process's pointer width, so field order and types must not change.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
        private struct DXGI_ADAPTER_DESC
        {
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 128 )]
            public string Description;
            public uint VendorId;
            public uint DeviceId;
            public uint SubSysId;
            public uint Revision;
            public UIntPtr DedicatedVideoMemory;
            public UIntPtr DedicatedSystemMemory;
            public UIntPtr SharedSystemMemory;
            public long AdapterLuid;
        }

        /// <summary>
        /// Has the same leading fields as DXGI_ADAPTER_DESC, with the adapter LUID split into low
        /// and high parts and a trailing Flags field. Only DedicatedVideoMemory is read here.
        /// </summary>
        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Unicode )]
        private struct DXGI_ADAPTER_DESC1
        {
            [MarshalAs( UnmanagedType.ByValTStr, SizeConst = 128 )]
            public string Description;
            public uint VendorId;
            public uint DeviceId;
            public uint SubSysId;
            public uint Revision;
            public UIntPtr DedicatedVideoMemory;
            public UIntPtr DedicatedSystemMemory;
            public UIntPtr SharedSystemMemory;
            public uint AdapterLuidLowPart;
            public int AdapterLuidHighPart;
            public uint Flags;
        }

        /// <summary>
        /// DllImport hands back the HRESULT as an int by default, which Succeeded then inspects.
        /// The IID passed in selects which factory interface comes back in ppFactory.
        /// </summary>
        [DllImport( "dxgi.dll" )]
        private static extern int CreateDXGIFactory1(
            [In]
            in Guid riid,
            [MarshalAs( UnmanagedType.Interface ), Out]
            out object ppFactory );

        private const string IDXGIAdapterGuid = "2411e7e1-12ac-4ccf-bd14-9798e8534dc0";
        private const string IDXGIAdapter1Guid = "29038f61-3839-4626-91fd-086879011a05";

        /// <summary>
        /// Compared against COMException.HResult, which is a signed int, hence the unchecked cast.
        /// </summary>
        private const int DXGI_ERROR_NOT_FOUND = unchecked( (int)0x887A0002 );

        #endregion
    }
}
