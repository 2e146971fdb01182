/*
 * Holds a gene ID with two integer parameters and a string parameter.
 */
using System;

namespace PrideLor.Client.Data.Item
{
    public class GeneInfo
    {
        public ushort m_nGeneID;

        public int m_nParam1;

        public int m_nParam2;

        public string m_strParam = String.Empty;
    }
}
