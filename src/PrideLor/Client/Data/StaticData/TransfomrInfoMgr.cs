/*
 * Holds two lookups that are loaded lazily: amusement room styles keyed by room colour, and cloth
 * effect transforms keyed by transform id. Each table is read from its data file on the first call
 * of its own getter and then kept in a static dictionary for the run. The two loads do not depend
 * on each other, so either getter can be called first.
 */
using System.Collections.Generic;
using System.Globalization;
using PrideLor.Client.Data.Transform;

namespace PrideLor.Client.Data.StaticData
{
    /// <summary>
    /// Cloth effect transforms from Data/ClothEffectTransform, and amusement room styles from Data/AmusementStyle.
    /// </summary>
    public class TransfomrInfoMgr
    {
        private static Dictionary<uint, CClothEffectTransformInfo> s_DicTransform = null;
        private static Dictionary<byte, AmusementStyleInfo> s_DicStyle = null;

        /// <summary>
        /// The amusement room style of a room colour; null for a colour the table does not hold.
        /// </summary>
        public static AmusementStyleInfo GetStyleInfo(byte roomColor)
        {
            if (s_DicStyle == null)
            {
                s_DicStyle = new Dictionary<byte, AmusementStyleInfo>();
                // Each row's first field is the colour key. The next four fields are the atlas and
                // sprite names for the title bar and then the background, in that order.
                foreach (string[] fields in DataRowReader.Rows("Data/AmusementStyle", ',', 5))
                {
                    AmusementStyleInfo info = new AmusementStyleInfo();
                    info.TitleBgAtlas = fields[1];
                    info.TitleBgSprite = fields[2];
                    info.BackgroundAtlas = fields[3];
                    info.BackgroundSprite = fields[4];
                    // A repeated colour keeps the row that comes last.
                    s_DicStyle[byte.Parse(fields[0])] = info;
                }
            }
            AmusementStyleInfo found;
            return s_DicStyle.TryGetValue(roomColor, out found) ? found : null;
        }

        /// <summary>
        /// Null for an id the table does not hold.
        /// </summary>
        public static CClothEffectTransformInfo GetClothEffectTransform(uint transformID)
        {
            if (s_DicTransform == null)
            {
                s_DicTransform = new Dictionary<uint, CClothEffectTransformInfo>();
                foreach (string line in DataRowReader.Lines("Data/ClothEffectTransform"))
                {
                    // The split has no limit, so a row must have exactly 3 or 5 fields. A comma
                    // inside a name changes the count, and the row is then skipped.
                    string[] fields = line.Split(',');
                    if (fields.Length == 3 || fields.Length == 5)
                    {
                        CClothEffectTransformInfo info = new CClothEffectTransformInfo();
                        info.TitleEffectResName = fields[1];
                        // The width is parsed with the invariant culture, while the id and
                        // HornType use the current culture's parse.
                        info.TitleEffectWidth = uint.Parse(fields[2], CultureInfo.InvariantCulture);
                        // Three-field rows leave TitleEffectUIResName and HornType at their
                        // defaults. For example, "7,fx_a,120" sets only the name and a width of
                        // 120 for id 7.
                        if (fields.Length == 5)
                        {
                            info.TitleEffectUIResName = fields[3];
                            info.HornType = byte.Parse(fields[4]);
                        }
                        s_DicTransform[uint.Parse(fields[0])] = info;
                    }
                }
            }
            CClothEffectTransformInfo found;
            return s_DicTransform.TryGetValue(transformID, out found) ? found : null;
        }
    }
}
