using System.Collections.Generic;
using PrideLor.Client.Network;
using PrideLor.Client.Network.CatWalk;

namespace PrideLor.Client.Logic.CatWalk
{
    /// <summary>
    /// The catwalk teams the server listed, oldest first, their cloth group profiles, and the main player's team.
    /// </summary>
    public static class CatWalkTeamData
    {
        private static Dictionary<uint, List<TShowPlayerClothGroupProfile>> s_TeamProfiles = new Dictionary<uint, List<TShowPlayerClothGroupProfile>>();
        private static List<uint> s_TeamList = new List<uint>();
        private static Dictionary<uint, uint> s_TeamCreateTime = new Dictionary<uint, uint>();

        public static bool HasTeam = false;
        public static uint MyTeamID = 0;

        /// <summary>
        /// The main player's team's index in the team list, -1 when it is not there.
        /// </summary>
        public static int MyTeamPos = -1;

        public static void SetTeamList(bool hasTeam, uint myTeamID, Dictionary<uint, uint> dicCreateTime)
        {
            HasTeam = hasTeam;
            MyTeamID = hasTeam ? myTeamID : 0;
            s_TeamCreateTime = new Dictionary<uint, uint>(dicCreateTime);
            s_TeamList = new List<uint>(dicCreateTime.Keys);
            s_TeamList.Sort((a, b) => s_TeamCreateTime[a].CompareTo(s_TeamCreateTime[b]));
            FindMyTeamPos();
        }

        public static void SendMsgGetTeamList()
        {
            NetworkMgr.SendMsg(new GameMsg_C2S_TShow_RequestTeamList());
        }

        /// <summary>
        /// Forgets the team: its place in the list, its creation time and its profiles.
        /// </summary>
        public static void RemoveTeamInfo(uint teamID)
        {
            RemoveTeamList(teamID);
            s_TeamCreateTime.Remove(teamID);
            s_TeamProfiles.Remove(teamID);
        }

        public static void RemoveTeamList(uint teamID)
        {
            s_TeamList.Remove(teamID);
        }

        public static void ClearMyTeamInfo()
        {
            HasTeam = false;
            MyTeamID = 0;
            MyTeamPos = -1;
        }

        public static int FindMyTeamPos()
        {
            MyTeamPos = HasTeam ? s_TeamList.IndexOf(MyTeamID) : -1;
            return MyTeamPos;
        }

        public static void AddTeamClothGroupInfo(uint teamID, List<TShowPlayerClothGroupProfile> profiles)
        {
            s_TeamProfiles[teamID] = profiles;
        }

        /// <summary>
        /// Empty for a team not received.
        /// </summary>
        public static List<TShowPlayerClothGroupProfile> GetTeamClothGroupProfile(uint teamID)
        {
            List<TShowPlayerClothGroupProfile> profiles;
            return s_TeamProfiles.TryGetValue(teamID, out profiles) ? profiles : new List<TShowPlayerClothGroupProfile>();
        }
    }
}
