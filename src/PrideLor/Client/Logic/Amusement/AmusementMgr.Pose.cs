using System.Collections.Generic;
using PrideLor.Client.Data;
using PrideLor.Client.Data.Amusement;

namespace PrideLor.Client.Logic.Amusement
{
    /// <summary>
    /// The poses of the amusement rooms, in order, read once from Data/AmusementPose (one pose id a line).
    /// </summary>
    public partial class AmusementMgr
    {
        private static List<AmusementPoseData> s_Poses = null;

        private static List<AmusementPoseData> Poses
        {
            get
            {
                if (s_Poses == null)
                {
                    s_Poses = new List<AmusementPoseData>();
                    foreach (string line in DataRowReader.Lines("Data/AmusementPose"))
                    {
                        string poseID = line.Trim();
                        if (poseID.Length > 0)
                        {
                            s_Poses.Add(new AmusementPoseData { m_PoseID = int.Parse(poseID) });
                        }
                    }
                }
                return s_Poses;
            }
        }

        public static int GetAmusementPoseTotalCount()
        {
            return Poses.Count;
        }

        /// <summary>
        /// Null for an index out of the table.
        /// </summary>
        public static AmusementPoseData GetAmusementPoseByIndex(int index)
        {
            return index >= 0 && index < Poses.Count ? Poses[index] : null;
        }
    }
}
