/*
 * Builds and tears down the teacher and stands of the novice teaching. CreateTeacher makes a fresh
 * object with an NPC name; ReplacePlayer gives an existing stand a real player's attributes and
 * items and builds its physics over several frames, remembering the stand built as
 * PhysicsType.Player. TryCloth depends on that remembered stand, and DestroyData forgets it.
 */
using System.Collections;
using System.Collections.Generic;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.Role;
using UnityEngine;

namespace PrideLor.Client.Logic.Guide
{
    /// <summary>
    /// The novice teaching's players: the teacher and the stands.
    /// </summary>
    public static class NoviceTeachData
    {
        /// <summary>
        /// The stand last built with PhysicsType.Player; set by ReplacePlayer, cleared by
        /// DestroyData, and required by TryCloth.
        /// </summary>
        private static PlayerBase s_NoviceMainPlayer = null;

        /// <summary>
        /// Each call makes a new scene object named NoviceTeacher with a PlayerBase and a blank
        /// PlayerAttr; only the role name is filled in, from the Guide_NpcName tip.
        /// </summary>
        public static NovicePlayer CreateTeacher()
        {
            GameObject teacherObject = new GameObject("NoviceTeacher");
            NovicePlayer teacher = new NovicePlayer();
            teacher.m_Player = teacherObject.AddComponent<PlayerBase>();
            teacher.m_Player.RoleAttr = new PlayerAttr();
            teacher.m_Player.RoleAttr.RoleName = SystemTips.GetTipsContent("Guide_NpcName");
            return teacher;
        }

        /// <summary>
        /// Gives the stand the player's attributes and items and builds its body of the physics type.
        /// </summary>
        public static IEnumerator ReplacePlayer(PlayerBase player, GameObject stand, PhysicsType physicsType)
        {
            // Either one missing ends the coroutine before anything changes, including the
            // remembered main stand.
            if (player == null || stand == null)
            {
                yield break;
            }
            // Reuses a PlayerBase the stand already has, so a second call on the same stand adds
            // no second component.
            PlayerBase standPlayer = stand.GetComponent<PlayerBase>();
            if (standPlayer == null)
            {
                standPlayer = stand.AddComponent<PlayerBase>();
            }
            // Attributes and items are assigned before CreatePhysics starts.
            standPlayer.RoleAttr = player.RoleAttr;
            standPlayer.RoleItem = player.RoleItem;
            // Steps the inner coroutine by hand, one frame per step, so the caller drives a single
            // coroutine; the values it yields are dropped.
            IEnumerator itor = standPlayer.CreatePhysics(true, physicsType, 0);
            while (itor.MoveNext())
            {
                yield return null;
            }
            // Only a Player-type stand becomes the main one, and only after its physics is
            // finished; a stand of another type leaves the earlier main stand in place.
            if (physicsType == PhysicsType.Player)
            {
                s_NoviceMainPlayer = standPlayer;
            }
        }

        /// <summary>
        /// Runs the player's DestroyPlayer coroutine one step per frame, then drops the reference
        /// so a second call does nothing; null input is skipped. The remembered main stand is not
        /// cleared here, only by DestroyData.
        /// </summary>
        public static IEnumerator DestroyPlayer(NovicePlayer novicePlayer)
        {
            if (novicePlayer != null && novicePlayer.m_Player != null)
            {
                IEnumerator itor = novicePlayer.m_Player.DestroyPlayer();
                while (itor.MoveNext())
                {
                    yield return null;
                }
                novicePlayer.m_Player = null;
            }
        }

        /// <summary>
        /// Takes a frame for each cloth tried on; none before the main player's stand is made.
        /// </summary>
        public static IEnumerator TryCloth(List<uint> ids)
        {
            // Without a main stand nothing runs, not even one frame; with one, three ids take
            // three frames and an empty list none.
            if (s_NoviceMainPlayer == null)
            {
                yield break;
            }
            for (int i = 0; i < ids.Count; i++)
            {
                yield return null;
            }
        }

        /// <summary>
        /// Forgets only the main stand reference; objects already built are left as they are.
        /// </summary>
        public static void DestroyData()
        {
            s_NoviceMainPlayer = null;
        }
    }
}
