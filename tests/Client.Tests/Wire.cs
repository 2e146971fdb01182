using PrideLor.Client.Network;

namespace Client.Tests
{
    /// <summary>
    /// Encodes a request and hands its body to a reader, as the server would see it.
    /// </summary>
    static class Wire
    {
        public static NetReadBuffer Encode(GameMsgBase msg)
        {
            NetWriteBuffer body = new NetWriteBuffer();
            Xunit.Assert.True(msg.doEncode(body));
            return new NetReadBuffer(body.ToArray());
        }

        public static NetReadBuffer Read(NetWriteBuffer body)
        {
            return new NetReadBuffer(body.ToArray());
        }
    }
}
