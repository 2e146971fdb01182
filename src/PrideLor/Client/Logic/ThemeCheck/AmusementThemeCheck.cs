using PrideLor.Client.Data.Amusement;
using PrideLor.Client.Logic.Amusement;

namespace PrideLor.Client.Logic.ThemeCheck
{
    /// <summary>
    /// Theme scenes of the hall: a scene whose static data names a cloth effect transform.
    /// </summary>
    public class AmusementThemeCheck : TransformThemeCheck
    {
        public bool IsThemeScene(int sceneID)
        {
            return GetThemeTransformID(sceneID) != 0;
        }

        /// <summary>
        /// The player owns the suit of the scene's transform.
        /// </summary>
        public bool HasGetThemeScene(int sceneID)
        {
            uint transformID = GetThemeTransformID(sceneID);
            return transformID != 0 && GetClothEffectSuit(transformID) != null;
        }

        /// <summary>
        /// The player wears the scene's transform now.
        /// </summary>
        public bool HasApplyClothEffectTransform(int sceneID)
        {
            uint transformID = GetThemeTransformID(sceneID);
            return transformID != 0 && GetCurrentClothEffectTransformID() == transformID;
        }

        private static uint GetThemeTransformID(int sceneID)
        {
            AmusementSceneData data = AmusementMgr.GetNoCrossLineAmusementSceneByID(sceneID);
            return data != null ? data.m_ClothEffectTransformID : 0;
        }
    }
}
