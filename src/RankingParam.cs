/*
 * A plain data struct holding the settings for one ranking view.
 */
using System.Collections.Generic;

public struct RankingParam
{
    public byte m_nTypeId;
    public string m_strTitle;
    /// <summary>
    /// Copying the struct copies only this reference, so the copies share one list; it is null by
    /// default.
    /// </summary>
    public List<string> m_ColTitleNames;
    public bool m_activeOpen;
}
