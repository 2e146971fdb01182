namespace PrideLor.Client.Network.Lantern
{
    /// <summary>
    /// The room a lantern stage is danced in: scene, song, mode and level.
    /// </summary>
    public class LanternRoomInfo
    {
        public byte m_SceneID;
        public ushort m_SongID;
        public byte m_Mode;
        public byte m_Level;

        public void doDecode(NetReadBuffer DataIn)
        {
            m_SceneID = DataIn.GetByte();
            m_SongID = DataIn.GetUShort();
            m_Mode = DataIn.GetByte();
            m_Level = DataIn.GetByte();
        }
    }
}
