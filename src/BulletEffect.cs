using UnityEngine;

/// <summary>
/// A short shot effect. Shoot shows the player's hit mark on the screen at full alpha and fades
/// it out by m_StartFadeSpeed a second; Show flashes an enemy's muzzle for m_ShowTime seconds.
/// </summary>
// 子弹效果
public class BulletEffect : MonoBehaviour {

	public float m_StartFadeSpeed = 1f;		// 每秒淡出
	public float m_ShowTime = 0.1f;			// 枪口火光时间

	private UIWidget m_widget;
	private bool _isFade = false;
	private float _hideTime = -1f;

	void Update () {
		if (_isFade) {
			float alpha = m_widget.alpha - m_StartFadeSpeed * Time.deltaTime;
			if (alpha <= 0f) {
				alpha = 0f;
				_isFade = false;
			}
			m_widget.alpha = alpha;
		}
		if (_hideTime > 0f && _hideTime <= Time.time) {
			_hideTime = -1f;
			setRenderers(false);
		}
	}

	// 玩家中弹
	public void Shoot() {
		m_widget = GetComponentInChildren<UIWidget>();
		if (m_widget != null) {
			m_widget.alpha = 1f;
			_isFade = true;
		}
	}

	// 敌人开枪火光
	public void Show() {
		setRenderers(true);
		_hideTime = Time.time + m_ShowTime;
	}

	private void setRenderers(bool isShow) {
		foreach (Renderer flash in GetComponentsInChildren<Renderer>()) {
			flash.enabled = isShow;
		}
	}
}
