using System.Collections.Generic;
using PrideLor.Client.Network.CatWalk;

namespace PrideLor.Client.Logic.CatWalk
{
    /// <summary>
    /// The catwalk teams' cloth group profiles the server sent, by team.
    /// </summary>
    public static class CatWalkTeamData
    {
        private static Dictionary<uint, List<TShowPlayerClothGroupProfile>> s_TeamProfiles = new Dictionary<uint, List<TShowPlayerClothGroupProfile>>();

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
