/*
 * Room scene hook for the main player entering the scene.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Logic;

public class RoomScene : IScenceType
{
    public override void PlayerEnterScene(bool bNewStyle)
    {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;

        // Both checks must hold: without the new style nothing changes, and a null
        // CommonLogicData.MainPlayer is left alone.
        if (bNewStyle && mainPlayer != null)
        {
            mainPlayer.CurrentStyle = PlayerStyleType.World;
        }
    }
}
