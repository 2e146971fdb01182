using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;

namespace PrideLor.Client.Logic
{
    /// <summary>
    /// The local player and the engine-side logic, shared by every module.
    /// </summary>
    public static class CommonLogicData
    {
        private static IUnityLogic s_UnityLogic = null;

        public static PlayerBase MainPlayer { get; set; }

        public static PlayerBase NpcPlayer { get; set; }

        /// <summary>
        /// Set while the application is paused, so the disconnect that follows is silent.
        /// </summary>
        public static bool ApplicationPause { get; set; }

        /// <summary>
        /// The local player's role ID; 0 while there is no player.
        /// </summary>
        public static uint MainPlayerID
        {
            get { return MainPlayer != null && MainPlayer.RoleAttr != null ? MainPlayer.RoleAttr.RoleID : 0; }
        }

        public static IUnityLogic UnityLogic
        {
            get { return s_UnityLogic; }
        }

        public static bool IsMainPlayer(uint roleID)
        {
            return MainPlayer != null && MainPlayer.RoleAttr != null && MainPlayer.RoleAttr.RoleID == roleID;
        }

        /// <summary>
        /// Forgets the players at the end of a session; the engine-side logic stays.
        /// </summary>
        public static void DestroyCommonData()
        {
            if (MainPlayer != null)
            {
                UnityEngine.Object.Destroy(MainPlayer.gameObject);
            }
            MainPlayer = null;
            NpcPlayer = null;
            ApplicationPause = false;
        }

        public static void RegisteredUnityLogic(IUnityLogic unityLogic)
        {
            s_UnityLogic = unityLogic;
        }

        /// <summary>
        /// Builds another player's role, shown, from its id, name and sex.
        /// </summary>
        public static PlayerBase CreateRoleLogic(uint roleId, string roleName, bool isBoy)
        {
            BriefAttr briefAttr = new BriefAttr();
            briefAttr.m_nRoleID = roleId;
            briefAttr.m_strRoleName = roleName;
            briefAttr.m_bIsBoy = isBoy;
            return UnityLogic.CreateRoleLogic(briefAttr, true, null, null);
        }

        /// <summary>
        /// Builds another player into a scene's players by role id, unless it is the main player or already built; gives its body load, or null.
        /// </summary>
        public static IEnumerator CreateScenePlayer(Dictionary<uint, PlayerBase> players, uint roleId, string roleName, bool isBoy)
        {
            if (IsMainPlayer(roleId) || players.ContainsKey(roleId) || UnityLogic == null)
            {
                return null;
            }
            PlayerBase player = CreateRoleLogic(roleId, roleName, isBoy);
            players[roleId] = player;
            return player.CreatePhysics(true, PhysicsType.Player, 0);
        }

        /// <summary>
        /// Takes the player out of a scene's players by role id and destroys it, unless it is the main player.
        /// </summary>
        public static void DestroyScenePlayer(Dictionary<uint, PlayerBase> players, uint roleId)
        {
            PlayerBase player;
            if (players.TryGetValue(roleId, out player))
            {
                players.Remove(roleId);
                if (player != null && !IsMainPlayer(roleId))
                {
                    MainCoroutine.mainCoroutine.StartCoroutine(player.DestroyPlayer());
                }
            }
        }

        /// <summary>
        /// Runs the loads together, one step of each a frame; a null load is left out.
        /// </summary>
        public static IEnumerator LoadTogether(List<IEnumerator> loads)
        {
            loads.RemoveAll(load => load == null);
            while (loads.Count != 0)
            {
                yield return null;
                loads.RemoveAll(load => !load.MoveNext());
            }
        }
    }
}
