using System.Collections.Generic;

/// <summary>
/// The welfare entry of each welfare type, made once; null for a type that has none.
/// </summary>
public static class WalfareFactory
{
    private static Dictionary<EWelfareType, IWelfare> s_Welfares = new Dictionary<EWelfareType, IWelfare>();

    public static IWelfare GetWalfareByType(EWelfareType type)
    {
        IWelfare welfare;
        if (!s_Welfares.TryGetValue(type, out welfare))
        {
            if (type == EWelfareType.InvitationCode)
            {
                welfare = new WelfareInvitationCode();
            }
            s_Welfares[type] = welfare;
        }
        return welfare;
    }
}
