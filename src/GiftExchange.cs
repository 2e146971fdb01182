/*
 * Panel for redeeming an award code. InitActivityInfo fills the title and text from
 * AllActivityData.m_CDKeyInfo, adds the title and input blocks to a grid, and places the input
 * below the text by estimating how many rows the text wraps to. Confirm sends a non-empty code and
 * waits for the success or failure reply.
 */
using UnityEngine;

using PrideLor.Client.Logic.Loading;
using PrideLor.Client.Logic.Tips;
using PrideLor.Client.Logic.Activity;
using PrideLor.Client.Network;
using PrideLor.Client.Network.Activity;
using PrideLor.Client.Data.Tips;

public class GiftExchange : MonoBehaviour {
	[SerializeField]
	private UILabel m_ActiveTitle = null;
	[SerializeField]
	private UILabel m_ActiveContent = null;
	[SerializeField]
	private UIInput m_AwardCodeInput = null;
	[SerializeField]
	private UISimpleGrid m_SimpleGrid = null;
	[SerializeField]
	private GameObject m_ActivityTitle = null;
	[SerializeField]
	private GameObject m_ActivityInput = null;

	private Vector3 m_OrgPos = Vector3.zero;

	public void InitActivityInfo()
	{
		// With no info it only logs, leaving the panel as it was.
		if( null == AllActivityData.m_CDKeyInfo )
		{
			Debug.Log( "Init Activity Info Error: info is null" );
			return;
		}

		m_ActiveTitle.text = AllActivityData.m_CDKeyInfo.m_Title;
		m_ActiveContent.text = AllActivityData.m_CDKeyInfo.m_Content;
		m_AwardCodeInput.text = string.Empty;

		m_SimpleGrid.AddItemToGrid( m_ActivityTitle );
		m_ActivityTitle.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
        
		// Must run after the content text is set, because it measures that text.
		SetOrgPosition();
		
		m_SimpleGrid.AddItemToGrid( m_ActivityInput );
		m_ActivityInput.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
		// This position replaces whatever place the grid gave the input block.
		m_ActivityInput.transform.localPosition = m_OrgPos;
	}

	private void SetOrgPosition()
	{
		int iRowCount = 0;

		string strContent = m_ActiveContent.text;
		// Each line split on newlines is measured on its own and its wrapped rows are added up.
		string[] Lists = strContent.Split('\n');
		int nListCount = Lists.Length;
		for( int iIndex = 0; iIndex < nListCount; ++iIndex )
		{
			string strLine = Lists[iIndex];

			Vector2 vPrintSize = Vector2.zero;
			if( !string.IsNullOrEmpty( strLine ) )
			{
				vPrintSize = m_ActiveContent.font.CalculatePrintedSize( strLine, m_ActiveContent.supportEncoding, m_ActiveContent.symbolStyle );
			}
			else
			{
				// An empty line is treated as width 1 so it still counts as one row.
				vPrintSize = Vector2.one;
			}

			// Ceiling of the scaled width over lineWidth. For example, a width of 250 at scale 1
			// with lineWidth 100 gives 3 rows, while 200 gives exactly 2.
			int rowCount = ( ( vPrintSize.x * m_ActiveContent.cachedTransform.localScale.x ) % m_ActiveContent.lineWidth == 0 ) ? (int)( vPrintSize.x * m_ActiveContent.cachedTransform.localScale.x / m_ActiveContent.lineWidth ) : (int)( vPrintSize.x * m_ActiveContent.cachedTransform.localScale.x / m_ActiveContent.lineWidth + 1 );
			iRowCount += rowCount;
		}

		// Moves down one label y-scale per row from the content's top, then 50 units more for a
		// gap.
		float fPos = m_ActiveContent.transform.localPosition.y - iRowCount * m_ActiveContent.cachedTransform.localScale.y;
		m_OrgPos = new Vector3( 0, fPos - 50, 0 );
	}
    private void OnClickConfirmBtn(GameObject go)
    {
        // An empty code shows a tip and sends nothing.
        if (m_AwardCodeInput.text.Length > 0)
        {
            GameMsg_C2S_ItemAward send = new GameMsg_C2S_ItemAward();
            send.m_strAwardCode = m_AwardCodeInput.text;
            NetworkMgr.SendMsg(send);

            GameMsgType[] types = new GameMsgType[] 
            {
                GameMsgType.MSG_S2C_ItemAwardSuc,
                GameMsgType.MSG_S2C_ItemAwardFail
            };
            MsgWaitMgr.StartWaiting(types);
        }
        else
        {
            TipsBoxMgr.ShowOKTipsBox( SystemTips.GetTipsContent("AnnounceType_EmptyAwardCode"), null);
        }
    }
}
