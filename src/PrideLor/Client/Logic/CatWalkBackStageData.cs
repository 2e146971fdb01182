/*
 * Remembers, in a static map, which team belongs to each room. Setting a room again overwrites its
 * team, and asking for an unknown room logs an error and returns 0, so 0 cannot be told apart from
 * a stored team ID of 0.
 */
using System.Collections.Generic;
using PrideLor.Client.Network.CatWalk;
using PrideLor.Client.Common;
namespace PrideLor.Client.Logic
{
	namespace CatWalk
    {
         public class CatWalkBackStageData
        {
			static Dictionary<uint,uint> m_dicRoomTeamPair = new Dictionary<uint, uint>() ;
			public static void SetRoomTeamPair(uint nRoomID,uint nTeamID)
			{
				if(m_dicRoomTeamPair.ContainsKey(nRoomID))
				{
					m_dicRoomTeamPair[nRoomID] = nTeamID;
				}
				else
				{
					m_dicRoomTeamPair.Add(nRoomID,nTeamID);
				}

			}
			public static uint GetTeamIDByRoomID(uint nRoomID)
			{
				
				if(m_dicRoomTeamPair.ContainsKey(nRoomID))
				{
					return m_dicRoomTeamPair[nRoomID];
				}
				
				UnityEngine.Debug.LogError("CatWalkBackStageData GetTeamIDByRoomID, m_dicRoomTeamPair not ContainsKey "+nRoomID);
				return 0 ;
			}
		}
    }
}
