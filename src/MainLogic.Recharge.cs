using PrideLor.Client.Network;
using PrideLor.Client.Common;

public partial class MainLogic : NetMonoBehaviour
{
    public static void RequestRecharge()
    {
        UIMgr.ShowUISync(UIFlag.ui_recharge);
    }
}
