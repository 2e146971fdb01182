/*
 * Reads a message body from a byte array through a BinaryReader, one typed value per call, each
 * call moving the shared position forward. A string is a ushort byte count followed by that many
 * UTF-8 bytes, the same layout NetWriteBuffer.PutString writes.
 */
using System;
using System.IO;
using System.Text;

namespace PrideLor.Client.Network
{
    /// <summary>
    /// Little-endian reader of a message body; reading past its end throws EndOfStreamException.
    /// </summary>
    public class NetReadBuffer
    {
        private BinaryReader m_Reader;

        public NetReadBuffer(byte[] data)
        {
            m_Reader = new BinaryReader(new MemoryStream(data));
        }

        public byte GetByte()
        {
            return m_Reader.ReadByte();
        }

        public bool GetBool()
        {
            // Any nonzero byte reads as true, not only 1.
            return m_Reader.ReadByte() != 0;
        }

        public ushort GetUShort()
        {
            return m_Reader.ReadUInt16();
        }

        public int GetInt()
        {
            return m_Reader.ReadInt32();
        }

        public uint GetUInt()
        {
            return m_Reader.ReadUInt32();
        }

        public float GetFloat()
        {
            return m_Reader.ReadSingle();
        }

        public string GetPerfixString()
        {
            return Encoding.UTF8.GetString(GetPerfixBytes());
        }

        public byte[] GetPerfixBytes()
        {
            ushort count = m_Reader.ReadUInt16();
            byte[] bytes = m_Reader.ReadBytes(count);
            // At the end of the data ReadBytes returns fewer bytes instead of throwing, so this
            // check turns a cut string into the same EndOfStreamException the other reads give;
            // for example, a count of 5 with 3 bytes left throws.
            if (bytes.Length < count)
            {
                throw new EndOfStreamException();
            }
            return bytes;
        }
    }
}
