/*
 * Switches an upgrade button between a cost mode (setValue, setTishi) and a countdown mode
 * (showLeftTime). In countdown mode Update works out the remaining seconds each frame from the
 * attribute's start timestamp and shows the coin cost from PlayerData.getCDCoin. When the time
 * runs out, it moves to the next level's cost or hides m_obj.
 */
using UnityEngine;

public class UpdateInfo : MonoBehaviour {
	public	UILabel	ui_value;
	public	UILabel	ui_tishi;
	public	GameObject	m_obj;
	public	GameObject	m_moneyIco;
	public UILabel m_cdValue;
	public	GameObject	m_coinIco;
	
	public	GameObject	m_fasj;

	private int m_attr;
	private PlayerGunStruct m_gun;
	private int m_CDTime;
	private int m_nexValue;
	private int m_nexTime;
	
	public	UITexture ui_sj;
	public UILabel m_leftTime;
	
	private bool shouldShow = false;
	
	private string m_format = "升级需要：{0:D2}:{1:00}";
	
	private string m_leftFormat = "剩余时间：{0:D2}:{1:00}";
	
	void Start()
	{
	
	}
	
	public	void	setValue(int value)
	{
		// A value of zero or less hides m_obj, but the label is still written and enabled.
		if(value <= 0)
		{
			m_obj.SetActive(false);
		}
		ui_value.text=string.Empty+value;
		ui_value.enabled=true;
	}
	
	public void setTishi (int time)
	{
		ui_sj.enabled = true;
		m_leftTime.enabled = false;
		m_moneyIco.SetActive(true);
		m_cdValue.enabled = false;
		m_coinIco.SetActive(false);
		m_fasj.SetActive(false);
		if(time > 0)
		{
			// The total seconds become minutes and seconds, each with two digits: 125 gives 02:05.
			int minutes = time/60;
			int restSeconds = time-minutes*60;
			ui_tishi.text = string.Format(m_format, minutes,restSeconds);
			ui_tishi.enabled = true;
		}
		else
		{
			ui_tishi.enabled = false;
		}
	}
	
	public void showLeftTime(int attr,PlayerGunStruct gun,int CDTime,int nexTime,int nexValue)
	{
		m_attr = attr;
		m_gun = gun;
		m_CDTime = CDTime;
		m_nexValue = nexValue;
		m_nexTime = nexTime;
		m_cdValue.enabled = true;
		m_coinIco.SetActive(true);
		ui_value.enabled = false;
		ui_tishi.enabled = false;
		ui_sj.enabled = false;
		m_leftTime.enabled = true;
		shouldShow = true;
		m_fasj.SetActive(true);
		m_moneyIco.SetActive(false);
	}

	void Update() {
		if (shouldShow) {
			long curTime = Tools.currentTimeMillis();
			long attrTime = m_gun.getAttrButeTime((EnumUpdateAttribute)m_attr);
			long passedMs =  (curTime - attrTime);
			// Example: CDTime 300 with the timestamp 60,000 ms ago leaves 240 seconds, shown as
			// 04:00.
			int seconds = (int)passedMs / 1000;
			seconds = m_CDTime - seconds;
			int cd = PlayerData.Instance.getCDCoin((enGunInfoType)m_gun.GunType,m_gun.GunId,(EnumUpdateAttribute)m_attr);
			if (cd > 0) {
				m_cdValue.text = string.Empty+cd;
			} else {
				m_cdValue.text = string.Empty;
			}
			if (seconds > 0) {
				int minutes = seconds/60;
				int restSeconds = seconds-minutes*60;
				m_leftTime.text = string.Format(m_leftFormat, minutes,restSeconds);
			} else {
				// If both next-level values are zero there is nothing more to show; in either case
				// polling stops here.
				if (m_nexValue > 0 || m_nexTime > 0) {
					setValue(m_nexValue);
					setTishi(m_nexTime);
				}
				else {
					m_obj.SetActive(false);
				}
				shouldShow = false;
			}
		}
	}
}
