/*
 * When the main player enters with a new style, switches them to the World style; nothing happens
 * with no main player. The coroutine does the same in its first step and yields nothing.
 */
using System.Collections;
using PrideLor.Client.Common;
using PrideLor.Client.Logic;

public class WeddingInScene : IScenceType
{
    public override void PlayerEnterScene(bool bNewStyle)
    {
        PlayerBase mainPlayer = CommonLogicData.MainPlayer;

        if (bNewStyle && mainPlayer != null)
        {
            mainPlayer.CurrentStyle = PlayerStyleType.World;
        }
    }

    public IEnumerator IEPlayerEnterScene(bool bNewStyle)
    {
        PlayerEnterScene(bNewStyle);
        yield break;
    }
}
