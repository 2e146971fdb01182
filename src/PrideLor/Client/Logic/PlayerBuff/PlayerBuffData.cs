/*
 * Buff data hooks for storing a buff list and removing one by gene id; both bodies are empty.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.Player;

namespace PrideLor.Client.Logic.PlayerBuff
{
    public static class PlayerBuffData
    {
        public static void SerializeBuffData(List<BuffData> listBuffData)
        {
        }

        public static void RemoveGeneId(ushort geneId)
        {
        }
    }
}
