/*
 * When the main player enters with a new style, switches them to the World style.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Logic;

public class WeddingOutScene : IScenceType
{
    public override void PlayerEnterScene(bool bNewStyle)
    {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;

        if (bNewStyle && mainPlayer != null)
        {
            mainPlayer.CurrentStyle = PlayerStyleType.World;
        }
    }
}
