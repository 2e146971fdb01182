using PrideLor.Client.Common;
using PrideLor.Client.Network;
using PrideLor.Client.Network.DanceGroup;

/// <summary>
/// The dance group building: asks for the player's group when shown and leads to the group's fairy, catwalk and big mama.
/// </summary>
public class DanceGroupHall_Control : UIWnd
{
    public override void OnShowWnd(WndData wndData)
    {
        NetworkMgr.SendMsg(new GameMsg_C2S_RequestMyDanceGroup());
    }

    void OnClickFairy()
    {
        MainCoroutine.mainCoroutine.StartCoroutine(MainLogic.BackToWorld(UIFlag.ui_dancegroup_fairy, new BackToWorldData()));
    }

    void OnClickCatWalk()
    {
        GameMsg_C2S_RequestMyDanceGroup msg = new GameMsg_C2S_RequestMyDanceGroup();
        msg.m_ClickPlace = 3;
        NetworkMgr.SendMsg(msg);
    }

    void OnClickBigMama()
    {
        MainCoroutine.mainCoroutine.StartCoroutine(MainLogic.SwitchToBigMamaRoom());
    }

    void OnClickBack()
    {
        if (CSceneBehaviour.Current != null)
        {
            WorldScene worldScene = CSceneBehaviour.Current.gameObject.GetComponent<WorldScene>();
            if (worldScene != null)
            {
                worldScene.LeaveBuilding(UIID);
            }
        }
    }
}
