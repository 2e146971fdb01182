/*
 * Room id search box: Find parses the text as a uint and, if that works, asks the control to try
 * entering that room in the hall's mode; the panel closes either way.
 */
using UnityEngine;
using PrideLor.Client.Common;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.ThemeCheck;
using PrideLor.Client.Logic.Tips;

public class AmusementHall_Find : MonoBehaviour {
	[SerializeField]
	private AmusementHall_Control m_Control = null;
	[SerializeField]
	private UIInput m_InputRoomId = null;

	public void InitFind()
	{
		m_InputRoomId.text = string.Empty;
	}

	private void OnClickFindBtn()
	{
		uint roomId;
		// Empty, non-numeric, negative or over-range text fails to parse, and the panel closes
		// without a request.
		bool isUInt= uint.TryParse( m_InputRoomId.text, out roomId );
		if( isUInt )
		{
			switch( m_Control.HallType )
			{
			case AmusementHallType.Normal:
				m_Control.RequestTryEnterRoomNormal( roomId );
				break;
			case AmusementHallType.CatWalk:
				m_Control.RequestTryEnterRoomCatWalk( roomId );
				break;
			}
		}
		gameObject.SetActive( false );
    }

    private void OnClickCloseBtn()
    {
        gameObject.SetActive( false );
    }
}
