/*
 * On scene entry, switches the main player, if one exists, to World style.
 */
using PrideLor.Client.Common;
using PrideLor.Client.Logic;

public class FairyScene : IScenceType
{
	public override void PlayerEnterScene(bool bNewStyle)
	{
		PlayerBase mainPlayer = CommonLogicData.MainPlayer;

		if (mainPlayer != null)
		{
			mainPlayer.CurrentStyle = PlayerStyleType.World;
		}
	}
}
