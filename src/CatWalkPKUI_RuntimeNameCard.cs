/*
 * A name card that animates a player's head icon, name and a star effect for a fixed time.
 * PerpareNameCard fills the card and sizes the star's travel to the printed name width. Play moves
 * the card into view and restarts its tweens and particles. Update counts time while playing and
 * calls Stop once m_nDisableTime is exceeded, which moves the card out of view.
 */
using UnityEngine;
using PrideLor.Client;
using PrideLor.Client.Data.UI;
using PrideLor.Client.Common;
using PrideLor.Client.Datas;
using PrideLor.Client.Network;
using PrideLor.Client.Common.Messengers;
using PrideLor.Client.Data.Tips;
using PrideLor.Client.Logic.CatWalk;

public class CatWalkPKUI_RuntimeNameCard : MonoBehaviour 
{
	[SerializeField]
	private GameObject m_ObjEnable;
	[SerializeField]
	private HeadIconTexture m_HeadIcon;
	[SerializeField]
	private UILabel m_txtName;
	[SerializeField]
	private ParticleSystem m_psStar;

	[SerializeField]
	private TweenScale m_HeadIconScale;
	[SerializeField]
	private TweenScale m_txtNameScale;
	[SerializeField]
	private TweenPosition m_psTweenPos;

	[SerializeField]
	private float m_nDisableTime;

	private bool m_isPlaying;
	private float m_nCurTime;
	/// <summary>
	/// In-view local position of the card; it is never changed from zero in this class.
	/// </summary>
	private Vector3 m_v3ViewPos=Vector3.zero;

	private void Start()
	{
		Stop();
	}

	public void PerpareNameCard(uint nRoleID,bool isBoy,string strName)
	{
		m_HeadIcon.InitHeadIcon(nRoleID,isBoy);
		m_txtName.text=strName;
		// The star travels from 0 to the name's printed width, scaled by the label's x scale. For
		// example, a width of 120 at scale 0.5 gives a target x of 60.
		float nLen=	m_txtName.font.CalculatePrintedSize(strName,false,UIFont.SymbolStyle.Uncolored).x*m_txtName.transform.localScale.x;
		m_psTweenPos.from=Vector3.zero;
		m_psTweenPos.to=new Vector3(nLen,0,0);
		Stop();
	}

	public void Play()
	{
		m_isPlaying=true;
		m_nCurTime=0;
		m_psStar.Stop();
		m_psStar.Play();
		m_HeadIconScale.Reset();
		m_HeadIconScale.Play(true);
		m_txtNameScale.Reset();
		m_txtNameScale.Play(true);
		m_psTweenPos.Reset();
		m_psTweenPos.Play(true);
		m_ObjEnable.transform.localPosition=m_v3ViewPos;
	}

	public void Stop()
	{
		m_isPlaying=false;
		m_nCurTime=0;
		m_psStar.Stop();
		// The card is hidden by offsetting it 3600 units in x and y from the view position, not by
		// deactivating it.
		m_ObjEnable.transform.localPosition=m_v3ViewPos+new Vector3(3600,3600,0);
	}

	private void Update()
	{
		if(!m_isPlaying)
		{	
			return;
		}
		// The check runs before deltaTime is added, so Stop happens on the first frame after the
		// elapsed time has exceeded m_nDisableTime.
		if(m_nCurTime>m_nDisableTime)
		{
			Stop();
		}
		m_nCurTime+=Time.deltaTime;
	}
}
