/*
 * Starts Example.dll under dotnet for each command line, writes the line to its input and expects
 * the call it prints back; comma-separated values come back as bracketed lists under the Axis or
 * plural name.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class NativeCallTests
{
    [Theory]
    [InlineData("_setPoseState 1 0.5 0 -2 90 0 1.25", "_setPoseState(1, 0.5, 0, -2, 90, 0, 1.25)")]
    [InlineData("_startEvent 2 7 0.8", "_startEvent(2, 7, 0.8)")]
    [InlineData("_startEvent 2 7 1,0,-1 0.8", "_startEventAxis(2, 7, [1, 0, -1], 0.8)")]
    [InlineData("_endEvent 2 7", "_endEvent(2, 7)")]
    [InlineData("_setSpeed 1 0.5 2", "_setSpeed(1, 0.5, 2)")]
    [InlineData("_setSpeed 1 0.5,1 2,3", "_setSpeeds(1, [0.5, 1], [2, 3])")]
    [InlineData("_startMotor 3 1 1500", "_startMotor(3, 1, 1500)")]
    [InlineData("_stopMotor 3 1", "_stopMotor(3, 1)")]
    [InlineData("_syncFeedbackOnce", "_syncFeedbackOnce()")]
    public void ExampleLineReachesTheStandInWithItsValues(string line, string expected)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using var example = Process.Start(start);
        example.StandardInput.WriteLine(line);
        // Closing input lets the process see end of input, so ReadToEnd can return.
        example.StandardInput.Close();
        // The trailing newline means exactly one line of output is expected.
        Assert.Equal(expected + "\n", example.StandardOutput.ReadToEnd());
    }
}
