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
    }
}
