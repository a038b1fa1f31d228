/*
 * Shows a hand hint on first-region main-map levels picked by m_id, and destroys it 4 s after the
 * shooting scene is reached. Start activates and animates ids 0–2 on their levels. It defers id 3
 * to the shoot scene when a second gun exists and the prompt was never shown. In every other case
 * it deactivates the object.
 */
using UnityEngine;

public class GuideTargetActive : MonoBehaviour {
    private bool m_isShow = false;
    // 0: 止痛药 1 升级瞄准镜 2 拖到枪 3 切枪
    public int m_id;
    private bool m_isChangeItemShow = false;
    private bool m_isDestory = false;

	// Use this for initialization
	void Start () {
        if(PlayerData.Instance.MapRegion == 1 && PlayerData.Instance.getStartGameType() == MapType.MainMap) { // 关卡
            if(m_id == 0) { // 止痛药
                if(PlayerData.Instance.MapPrimary == 9 || PlayerData.Instance.MapPrimary == 10) {
                    gameObject.SetActive(true);
                    gameObject.GetComponent<GuideShouAnim>().runCount();
                    m_isShow = true;
                    return;
                }
            } else if(m_id == 1) { // 升级瞄准镜
                if(PlayerData.Instance.MapPrimary == 12) {
                    gameObject.SetActive(true);
                    gameObject.GetComponent<GuideShouAnim>().runCount();
                    m_isShow = true;
                    return;
                }
            } else if(m_id == 2) { // 拖枪
                if(PlayerData.Instance.MapPrimary == 3 || PlayerData.Instance.MapPrimary == 6) {
                    gameObject.SetActive(true);
                    gameObject.GetComponent<GuideShouAnim>().runCount();
                    m_isShow = true;
                    return;
                }
            } else if(m_id == 3) { // 切枪
                // The PlayerPrefs key makes this a one-time prompt, because Update writes 1 when
                // it shows it.
                if(PlayerData.Instance.getOhterGun() != null && PlayerPrefs.GetInt("_isFirstShowChangeItem") == 0) {
                    m_isChangeItemShow = true;
                    m_isShow = true;
                    return;
                }
            }
        }
        gameObject.SetActive(false);
	}

    void Update () {
        // Runs once per object: m_isShow is cleared on entry, and m_isDestory prevents a second
        // timed Destroy.
        if(m_isShow && PlayerData.Instance.m_playerInScene == GameScene.GameShootScene) {
            m_isShow = false;
            if(m_isChangeItemShow) {
                m_isChangeItemShow = false;
                PlayerPrefs.SetInt("_isFirstShowChangeItem", 1);
                UIInputControl.getInstance.ShowMessage(StringManage.str_alert_firstChangeItem, 1);
                gameObject.SetActive(true);
                gameObject.GetComponent<GuideShouAnim>().runCount();
            }
            if (!m_isDestory) {
                Destroy(gameObject, 4.0f);
            }
            m_isDestory = true;
        }
	}

    public void DestorySelf() {
        // Only deactivates the object; a timed Destroy already set by Update still runs.
        gameObject.SetActive(false);
    }
}
