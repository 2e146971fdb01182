/*
 * Decodes the catwalk contest state sent on entering it. doDecode reads a block of scalars, two
 * prefixed strings, a counted list of attribute bytes, three uints and a counted map from
 * attribute to weight. Every read starts where the last one ended, so this order must match the
 * server byte for byte.
 */
using System.Collections.Generic;

namespace PrideLor.Client.Network.CatWalk
{
    /// <summary>
    /// The catwalk contest on entering it: its times, season, state, counts, rewards and cloth attributes.
    /// </summary>
    public class GameMsg_S2C_TShow_EnterRes : GameMsgBase
    {
        public byte m_nClothSettingBaseCount;
        public uint m_nNoReceiveRewardCount;
        public uint m_nRewardBeginTime;
        public uint m_nRewardEndTime;
        public uint m_nSignUpTime;
        public uint m_nMatchTime;
        public uint m_nPrepareTime;
        public uint m_nEnterTime;
        public uint m_nFightTime;
        public uint m_nEndTime;
        public uint m_nNow;
        public short m_nSeasonID;
        public byte m_nPeriod;
        public byte m_nState;
        public bool m_isAlreadySignUp;
        public short m_nOurCount;
        public short m_nEnemyCount;
        public string m_strTitle = string.Empty;
        public string m_strEnemyName = string.Empty;
        public List<byte> m_listClothAttrs = new List<byte>();
        public uint m_nSignUpResA;
        public uint m_nSignUpResB;
        public uint m_nSignUpResC;
        public Dictionary<byte, short> m_dicClothAttrWeight = new Dictionary<byte, short>();

        public GameMsg_S2C_TShow_EnterRes()
            : base(GameMsgType.MSG_S2C_TShow_EnterRes)
        {
        }

        public override bool doDecode(NetReadBuffer DataIn)
        {
            // Ten uints follow this byte, from the unreceived reward count through m_nNow;
            // reordering any of them would shift every later field.
            m_nClothSettingBaseCount = DataIn.GetByte();
            m_nNoReceiveRewardCount = DataIn.GetUInt();
            m_nRewardBeginTime = DataIn.GetUInt();
            m_nRewardEndTime = DataIn.GetUInt();
            m_nSignUpTime = DataIn.GetUInt();
            m_nMatchTime = DataIn.GetUInt();
            m_nPrepareTime = DataIn.GetUInt();
            m_nEnterTime = DataIn.GetUInt();
            m_nFightTime = DataIn.GetUInt();
            m_nEndTime = DataIn.GetUInt();
            m_nNow = DataIn.GetUInt();
            // Sent as a ushort and reinterpreted as a short in C#'s default unchecked context, so
            // 65535 arrives as -1. The two counts below work the same way.
            m_nSeasonID = (short)DataIn.GetUShort();
            m_nPeriod = DataIn.GetByte();
            m_nState = DataIn.GetByte();
            m_isAlreadySignUp = DataIn.GetBool();
            m_nOurCount = (short)DataIn.GetUShort();
            m_nEnemyCount = (short)DataIn.GetUShort();
            m_strTitle = DataIn.GetPerfixString();
            m_strEnemyName = DataIn.GetPerfixString();
            // Both collections are cleared before they are filled, so decoding into a reused
            // instance never mixes old and new entries.
            m_listClothAttrs.Clear();
            ushort attrCount = DataIn.GetUShort();
            for (int i = 0; i < attrCount; ++i)
            {
                m_listClothAttrs.Add(DataIn.GetByte());
            }
            m_nSignUpResA = DataIn.GetUInt();
            m_nSignUpResB = DataIn.GetUInt();
            m_nSignUpResC = DataIn.GetUInt();
            m_dicClothAttrWeight.Clear();
            ushort weightCount = DataIn.GetUShort();
            for (int i = 0; i < weightCount; ++i)
            {
                byte attr = DataIn.GetByte();
                // Written through the indexer, so if an attribute byte repeats, the later weight
                // replaces the earlier one instead of throwing as Add would.
                m_dicClothAttrWeight[attr] = (short)DataIn.GetUShort();
            }
            return true;
        }

        public static GameMsgBase CreateMsg()
        {
            return new GameMsg_S2C_TShow_EnterRes();
        }
    }
}
