using System.Collections.Generic;

namespace PrideLor.Client.Network.Player
{
    /// <summary>
    /// The player's settings by setting type: a ushort count, then each type and its value.
    /// </summary>
    public class PlayerSettingInfo
    {
        public Dictionary<byte, int> m_SomePlayerSetting = new Dictionary<byte, int>();

        public void doDecode(NetReadBuffer DataIn)
        {
            m_SomePlayerSetting.Clear();
            ushort count = DataIn.GetUShort();
            for (int i = 0; i < count; ++i)
            {
                byte key = DataIn.GetByte();
                m_SomePlayerSetting[key] = DataIn.GetInt();
            }
        }
    }
}
