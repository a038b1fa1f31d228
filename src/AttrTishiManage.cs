/*
 * A tip popup that shows one of three layouts and hides itself when the player touches anywhere
 * but its buttons. setInfo picks the layout, stores the button callback and starts listening to
 * EasyTouch. Disabling or destroying the object stops the listening, and each button handler hides
 * the popup before running its callback.
 */
using UnityEngine;

public class AttrTishiManage : MonoBehaviour {
	
	public delegate void btnClick();		

	public delegate void toMain();
	public delegate void toOther();
	
	
	
	public UITexture m_button_zi;
	public UILabel	m_info;
	public UILabel  m_info_1;
	
	
	public int clickId;
	
	public EnterAttrUpdateManage m_attrMan;
	public Texture[] m_tex;
	public GameObject m_button;
	public GameObject m_obj1;
	public GameObject m_obj2;
	public GameObject m_obj;
	public UILabel m_labText;

	public GameObject m_main;
	public GameObject m_other;

	public btnClick		m_btnClick;

	bool		isShow;
	
	public toMain		m_btn_tomain;
	public toOther		m_btn_toOther;

	
	
	void OnDisable()
	{
		UnsubscribeEvent();
	}
	
	void OnDestroy()
	{
		UnsubscribeEvent();
	}
	
	void subscribeEvent()
	{
		// Once only, however often setInfo runs while the tip shows.
		EasyTouch.On_TouchDown -= On_TouchDown;
		EasyTouch.On_TouchDown += On_TouchDown;
	}
	
	private void UnsubscribeEvent ()
	{
		EasyTouch.On_TouchDown -= On_TouchDown;
	}
	
	private void On_TouchDown(Gesture gesture)
	{
		// Touches over the action button or over m_main or m_other are left to those buttons. Any
		// other touch hides the popup, and through OnDisable that also unsubscribes.
		if(UICamera.hoveredObject == m_button || UICamera.hoveredObject == m_main || UICamera.hoveredObject == m_other)
		{
			return;
		}
		gameObject.SetActive(false);
		
	}
	
	bool	_isFirstInit;
	Vector3 selfPos;
	void Update()
	{
		// On the first frame the popup is placed at a local y of twice its UITexture height, and
		// setInfo restores that position on later calls.
		if(!_isFirstInit)
		{
			_isFirstInit = true;
			selfPos = new Vector3(0,GetComponent<UITexture>().height * 2,0);
			transform.localPosition = selfPos;
		}
		
		
	}
	
	public void setInfo(int id,string tex,btnClick t_btnClick,int t_full)
	{
		// Mode 0 shows only the m_info_1 text with no button. Mode 1 shows the button with texture
		// m_tex[id] and stores the callback. Any other value shows m_labText.
		if(t_full == 0)
		{
			m_obj.SetActive(true);
			m_obj1.SetActive(false);
			m_obj2.SetActive(false);
			m_info_1.gameObject.SetActive(true);
			m_button.gameObject.SetActive(false);
			m_info_1.text = tex;
		}
		else if(t_full == 1)
		{
			m_obj.SetActive(false);
			m_obj1.SetActive(true);
			m_obj2.SetActive(false);
			m_info_1.gameObject.SetActive(false);
			m_button.gameObject.SetActive(true);
			m_btnClick = t_btnClick;
			m_info.text = tex;
			m_button_zi.mainTexture = m_tex[id];
			
		}
		else
		{
			
			m_obj.SetActive(false);
			m_obj1.SetActive(false);
			m_obj2.SetActive(true);
			m_labText.text = tex;
		}
		subscribeEvent();
		if(_isFirstInit)
		{
			transform.localPosition = selfPos;
		}
	}
	
	public void click()
	{
		if(m_attrMan != null)
		{
			// Tells m_attrMan which tip was clicked before the callback runs.
			m_attrMan.clickId = clickId;
			m_attrMan.m_jud = true;
		}
		gameObject.SetActive(false);
		
		m_btnClick();
	}

	public void equipMain()
	{
		gameObject.SetActive(false);
		m_btn_tomain();
	}
	
	public void equipOther()
	{
		gameObject.SetActive(false);
		m_btn_toOther();
	}
}
