/*
 * Checks two pieces of the Weave WPF library: SimpleCommand<T>, which turns the ICommand parameter
 * into T, and the managed layout of the DXGI adapter description struct used by its hardware
 * acceleration check.
 */
using System;
using System.Runtime.InteropServices;
using Autodesk.Weave.Wpf.Commands;
using Xunit;

namespace Autodesk.Bim360.Revit.Publish.Nwc.Tests;

public class WeaveCommandTests
{
    [Fact]
    public void A_simple_command_hands_its_typed_parameter_on_and_default_for_any_other()
    {
        var seen = new System.Collections.Generic.List<int>();
        // The predicate accepts positive ints, and execute records each parameter it receives.
        var command = new SimpleCommand<int>(p => p > 0, seen.Add);

        Assert.True(command.CanExecute(5));
        // The string "5" is not taken as an int, so CanExecute is false.
        Assert.False(command.CanExecute("5"));
        command.Execute(7);
        // A null parameter reaches execute as default(int), which is 0.
        command.Execute(null);

        Assert.Equal(new[] { 7, 0 }, seen);
        // With no predicate, CanExecute is true. With no execute delegate, the constructor throws.
        Assert.True(new SimpleCommand<int>(execute: seen.Add).CanExecute(null));
        Assert.Throws<ArgumentNullException>(() => new SimpleCommand<int>(p => true));
    }

    [Fact]
    public void The_adapter_description_that_the_acceleration_check_reads_has_the_native_layout()
    {
        // The pointer-sized fields make the offset depend on the process: 256+16+12+8 = 292 in
        // 32-bit and 256+16+24+8 = 304 in 64-bit.
        var description = typeof(SimpleCommand<>).Assembly.GetType("Autodesk.Weave.Wpf.HardwareAccelerationHelper+DXGI_ADAPTER_DESC1");

        // 128 characters, four 32-bit ids, three pointer-sized sizes and the 8-byte adapter id come before Flags.
        Assert.Equal(256 + 16 + 3 * IntPtr.Size + 8, (int)Marshal.OffsetOf(description, "Flags"));
    }
}
