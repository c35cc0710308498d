/*
 * Wraps a T resolved with GetRequiredService, which throws when no T is registered, and hands its
 * lifetime and disposal to ScopedObjectImpl.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using Autodesk.Extensions;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Wpf
{
    /// <inheritdoc cref="IScopedObject{T}" />
    public sealed class ScopedRequiredObject<T> : IScopedObject<T> where T : class
    {
        private readonly ScopedObjectImpl<T> _impl;        
        
        public ScopedRequiredObject(IServiceProvider provider, params IDisposable[] args)
        {            
            // Passes false as the flag, where ScopedCreatedObject passes true, along with the
            // extra disposables.
            _impl = new ScopedObjectImpl<T>(provider, serviceProvider => serviceProvider.GetRequiredService<T>(), 
                false, args);
        }

        /// <summary>
        /// Object and Dispose both forward to the implementation, and the wrapper keeps no state of
        /// its own.
        /// </summary>
        public T Object => _impl.Object;

        public void Dispose()
        {
            _impl.Dispose();
        }
    }
}
