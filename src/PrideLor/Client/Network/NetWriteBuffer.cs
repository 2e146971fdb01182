/*
 * Builds a message body in a MemoryStream through a BinaryWriter, and ToArray returns everything
 * written so far, in write order.
 */
using System;
using System.IO;
using System.Text;

namespace PrideLor.Client.Network
{
    /// <summary>
    /// Little-endian writer of a message body.
    /// </summary>
    public class NetWriteBuffer
    {
        private MemoryStream m_Stream = new MemoryStream();
        private BinaryWriter m_Writer;

        public NetWriteBuffer()
        {
            m_Writer = new BinaryWriter(m_Stream);
        }

        public void PutByte(byte value)
        {
            m_Writer.Write(value);
        }

        public void PutBool(bool value)
        {
            // Writes one byte, 1 or 0, which matches GetBool on the reading side.
            m_Writer.Write(value ? (byte)1 : (byte)0);
        }

        public void PutUShort(ushort value)
        {
            m_Writer.Write(value);
        }

        public void PutInt(int value)
        {
            m_Writer.Write(value);
        }

        public void PutUInt(uint value)
        {
            m_Writer.Write(value);
        }

        public void PutFloat(float value)
        {
            m_Writer.Write(value);
        }

        public void PutString(string value)
        {
            // A null value becomes an empty string, written as just the two-byte count 0; for
            // example, "ok" becomes the count 2 followed by its two UTF-8 bytes.
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
            m_Writer.Write((ushort)bytes.Length);
            m_Writer.Write(bytes);
        }

        public byte[] ToArray()
        {
            // Flushing moves any data still buffered in the writer into the stream before it is
            // copied, so the array is complete; calling this again returns the whole content once
            // more.
            m_Writer.Flush();
            return m_Stream.ToArray();
        }
    }
}
