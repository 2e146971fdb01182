/// <summary>
/// The static data managers under the short names the scripts call them by.
/// </summary>
public static class StaticData
{
    public class ItemDataMgr : PrideLor.Client.Data.StaticData.ItemDataMgr
    {
    }

    public class EffectInfoMgr : PrideLor.Client.Data.StaticData.EffectInfoMgr
    {
    }

    public class HandbookInfoMgr : PrideLor.Client.Data.StaticData.HandbookInfoMgr
    {
    }

    public class ChatMotionMgr : PrideLor.Client.Data.StaticData.ChatMotionMgr
    {
    }

    public class TransfomrInfoMgr : PrideLor.Client.Data.StaticData.TransfomrInfoMgr
    {
    }

    public class CatWalkMgr : PrideLor.Client.Data.StaticData.CatWalkMgr
    {
    }
}
