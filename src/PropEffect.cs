/*
 * Runs two privilege effects chosen by status. Status 1 shows m_PropDiTexture in _Color_1 with its
 * alpha ping-ponging toward 0.01. Status 2 makes Update spawn a copy of m_PropTiaoObj every 0.1
 * real seconds. closeEffect stops each one by the same status number.
 */
using UnityEngine;

public class PropEffect : MonoBehaviour {

	public GameObject m_PropTiaoObj;
	public UITexture m_PropDiTexture;
	private Vector3 m_StartScaleVec = Vector3.one;
	private Color _Color_1 = new Color(167f/255f,100f/255f,0,1);
	private Color _Color_2 = new Color (11f/255f,125f/255f,193f/255f,0);

	private bool _isOpenEffect = false;
	private float _startTime = 0;
	private Color _selfColor;
	// Update is called once per frame
	void Update ()
	{
		if(_isOpenEffect && _startTime < Time.realtimeSinceStartup)
		{
			_startTime = Time.realtimeSinceStartup + 0.1f;
			// Each streak gets a random z rotation, fades in from alpha 0 over 1 s, and heads 2000
			// units along its rotated up axis over 4 s. It is destroyed after 2 s, before the move
			// ends.
			GameObject newProp = Instantiate(m_PropTiaoObj, transform.position, Quaternion.identity) as GameObject;
			newProp.transform.parent = UIInputControl.getInstance.m_UISignsParent;
			newProp.transform.localScale = m_StartScaleVec;
			newProp.transform.localRotation = Quaternion.Euler(new Vector3(0,0,Random.Range(0,360)));
			newProp.GetComponent<UITexture>().color = _selfColor;
			TweenAlpha.Begin(newProp,1,1);
			TweenPosition.Begin(newProp,4,newProp.transform.localPosition + newProp.transform.up * 2000);
			Destroy(newProp,2);
		}
	}
    /// <summary>
    /// t特权开关
    /// </summary>
    /// <param name="nStatus">N status.「1是初始，2是进阶」</param>
	public void openEffect(int nStatus)
	{
		if (nStatus == 1) {
			m_PropDiTexture.gameObject.SetActive (true);
			m_PropDiTexture.color = _Color_1;
			TweenAlpha alp_ = TweenAlpha.Begin (m_PropDiTexture.gameObject, 1, 0.01f);
			alp_.style = UITweener.Style.PingPong;
		} else if (nStatus == 2) {
			_selfColor = _Color_2;
			_selfColor.a = 0;
			// Setting the start to now makes the first streak spawn on the next Update.
			_startTime = Time.realtimeSinceStartup;
			_isOpenEffect = true;
		}
	}

	public void closeEffect(int nStatus)
	{
		if (nStatus == 1) {
			m_PropDiTexture.gameObject.SetActive (false);
		} else if (nStatus == 2) {
			_isOpenEffect = false;
		}
	}
}
