using System.IO;
using System.Text;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Little-endian reader of a static data file's bytes; open until Close.
    /// </summary>
    public class XQFileStream
    {
        private BinaryReader m_Reader;

        public XQFileStream(byte[] data)
        {
            m_Reader = new BinaryReader(new MemoryStream(data));
        }

        public bool IsOpen()
        {
            return m_Reader != null;
        }

        public void Close()
        {
            m_Reader.Close();
            m_Reader = null;
        }

        public byte ReadByte()
        {
            return m_Reader.ReadByte();
        }

        public ushort ReadUShort()
        {
            return m_Reader.ReadUInt16();
        }

        public uint ReadUInt()
        {
            return m_Reader.ReadUInt32();
        }

        /// <summary>
        /// Reads len UTF-8 bytes into str.
        /// </summary>
        public void ReadString(ref string str, ushort len)
        {
            str = Encoding.UTF8.GetString(m_Reader.ReadBytes(len));
        }
    }
}
