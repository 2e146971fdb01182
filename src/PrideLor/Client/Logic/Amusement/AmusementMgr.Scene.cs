/*
 * Serves lookups by id into the amusement scene table, split into hall scenes and cross-line
 * scenes. Every lookup goes through SceneList, which builds the list on first access and then
 * reuses it. The lookup then scans the list in file order.
 */
using System.Collections.Generic;
using PrideLor.Client.Data;
using PrideLor.Client.Data.Amusement;

namespace PrideLor.Client.Logic.Amusement
{
    /// <summary>
    /// The amusement scenes, read once from Data/AmusementScene ("id,cross line,transform,name,scene,icon" lines).
    /// </summary>
    public partial class AmusementMgr
    {
        private static List<AmusementSceneData> s_SceneList = null;

        private static List<AmusementSceneData> SceneList
        {
            get
            {
                // Only the first access reads the file; later calls reuse the same list.
                if (s_SceneList == null)
                {
                    s_SceneList = new List<AmusementSceneData>();
                    foreach (string[] fields in DataRowReader.Rows("Data/AmusementScene", ',', 6))
                    {
                        AmusementSceneData data = new AmusementSceneData();
                        // int.Parse and uint.Parse throw on a malformed number field.
                        data.m_SceneID = int.Parse(fields[0]);
                        // Only the text "1" marks a cross-line scene; any other text means a hall
                        // scene.
                        data.m_IsCrossLine = fields[1] == "1";
                        data.m_ClothEffectTransformID = uint.Parse(fields[2]);
                        data.m_SceneName = fields[3];
                        data.m_UnityName = fields[4];
                        data.m_IconName = fields[5];
                        s_SceneList.Add(data);
                    }
                }
                return s_SceneList;
            }
        }

        /// <summary>
        /// A new list each call of the scenes a hall room is made in: all but the cross-line ones.
        /// </summary>
        public static List<AmusementSceneData> GetAllAmusementSceneList()
        {
            return SceneList.FindAll(data => !data.m_IsCrossLine);
        }

        public static AmusementSceneData GetCrossLineAmusementSceneByID(int sceneID)
        {
            return FindScene(sceneID, true);
        }

        public static AmusementSceneData GetNoCrossLineAmusementSceneByID(int sceneID)
        {
            return FindScene(sceneID, false);
        }

        private static AmusementSceneData FindScene(int sceneID, bool bCrossLine)
        {
            foreach (AmusementSceneData data in SceneList)
            {
                // Both the id and the cross-line flag must match, so one id can name one scene of
                // each kind. The first match wins, and null means none.
                if (data.m_SceneID == sceneID && data.m_IsCrossLine == bCrossLine)
                {
                    return data;
                }
            }
            return null;
        }
    }
}
