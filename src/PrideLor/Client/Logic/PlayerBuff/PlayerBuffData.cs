using System.Collections.Generic;
using PrideLor.Client.Network.Player;

namespace PrideLor.Client.Logic.PlayerBuff
{
    public static class PlayerBuffData
    {
        public static List<BuffData> m_ListBuffData = new List<BuffData>();

        public static void SerializeBuffData(List<BuffData> listBuffData)
        {
            m_ListBuffData = new List<BuffData>(listBuffData);
        }

        public static void RemoveGeneId(ushort geneId)
        {
            m_ListBuffData.RemoveAll(buff => buff.m_GeneId == geneId);
        }
    }
}
