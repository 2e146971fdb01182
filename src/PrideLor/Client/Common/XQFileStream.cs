using System.IO;
using System.Text;

namespace PrideLor.Client.Common
{
    /// <summary>
    /// Little-endian reader of a static data file; open from a readable file until Close.
    /// </summary>
    public class XQFileStream
    {
        private BinaryReader m_Reader;

        public XQFileStream(string fileName)
        {
            if (File.Exists(fileName))
            {
                m_Reader = new BinaryReader(File.OpenRead(fileName));
            }
        }

        public bool IsOpen()
        {
            return m_Reader != null;
        }

        public void Close()
        {
            if (m_Reader != null)
            {
                m_Reader.Close();
                m_Reader = null;
            }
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
        /// Reads len UTF-8 bytes into str; a file that ends early throws EndOfStreamException.
        /// </summary>
        public void ReadString(ref string str, ushort len)
        {
            byte[] bytes = m_Reader.ReadBytes(len);
            if (bytes.Length < len)
            {
                throw new EndOfStreamException();
            }
            str = Encoding.UTF8.GetString(bytes);
        }
    }
}
