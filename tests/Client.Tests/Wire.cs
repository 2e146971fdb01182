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

        public static NetWriteBuffer Body(params object[] fields)
        {
            NetWriteBuffer body = new NetWriteBuffer();
            foreach (object field in fields)
            {
                if (field is byte) body.PutByte((byte)field);
                else if (field is bool) body.PutBool((bool)field);
                else if (field is ushort) body.PutUShort((ushort)field);
                else if (field is int) body.PutInt((int)field);
                else if (field is uint) body.PutUInt((uint)field);
                else body.PutString((string)field);
            }
            return body;
        }
    }
}
