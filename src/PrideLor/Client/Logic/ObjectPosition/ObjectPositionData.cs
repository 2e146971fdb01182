using System.Collections.Generic;
using UnityEngine;

namespace PrideLor.Client.Logic.ObjectPosition
{
    public static class ObjectPositionData
    {
        public static Dictionary<uint, Vector3> m_DicPosition = new Dictionary<uint, Vector3>();

        public static void ClearPositionData()
        {
            m_DicPosition.Clear();
        }
    }
}
