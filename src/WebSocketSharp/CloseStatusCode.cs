namespace WebSocketSharp
{
    /// <summary>
    /// The status codes for a WebSocket connection close, as RFC 6455 section 7.4.1 defines them.
    /// </summary>
    public enum CloseStatusCode : ushort
    {
        Normal = 1000,
        GoingAway = 1001,
        ProtocolError = 1002,
        UnacceptableData = 1003,
        Reserved = 1004,
        NoStatusReceived = 1005,
        AbnormalClosure = 1006,
        InconsistentData = 1007,
        PolicyViolation = 1008,
        MessageTooBig = 1009,
        ExtensionRequired = 1010,
        UnexpectedCondition = 1011,
        TlsHandshakeFailure = 1015
    }
}
