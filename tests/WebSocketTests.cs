/*
 * Checks that WebSocket close and error event data return what they were built from: a close code
 * given as an enum, a number or a raw payload, a reason text, and defaults when nothing is given.
 */
using System;
using WebSocketSharp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The event data of a close and of an error.
/// </summary>
public class WebSocketTests
{
    [Fact]
    public void CloseEventArgsReadCodeAndReasonFromTheirPayload()
    {
        Assert.Equal((ushort)1001, new CloseEventArgs(CloseStatusCode.GoingAway).Code);
        Assert.Equal("", new CloseEventArgs((ushort)1000).Reason);
        var given = new CloseEventArgs(CloseStatusCode.PolicyViolation, "关闭 bye");
        Assert.Equal((ushort)1008, given.Code);
        Assert.Equal("关闭 bye", given.Reason);
        // The first two payload bytes form the code big-endian, 0x03 * 256 + 0xF3 = 1011, and the
        // remaining bytes are the reason.
        var received = new CloseEventArgs(new PayloadData(new byte[] { 0x03, 0xF3, (byte)'o', (byte)'k' }));
        Assert.Equal((ushort)1011, received.Code);
        Assert.Equal("ok", received.Reason);
        var none = new CloseEventArgs();
        Assert.Equal((ushort)1005, none.Code);
        Assert.Equal("", none.Reason);
    }

    [Fact]
    public void ErrorEventArgsKeepMessageAndException()
    {
        var error = new InvalidOperationException("broken");
        var args = new ErrorEventArgs("failed", error);
        Assert.Equal("failed", args.Message);
        Assert.Same(error, args.Exception);
        Assert.Null(new ErrorEventArgs("alone").Exception);
    }
}
