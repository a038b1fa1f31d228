/*
 * Runs an energy prompt panel. Update keeps a refill-time label visible only while energy is below
 * the maximum, and refreshes the medic count label when the count changes. buyEnergy and
 * useEnergyMedic call into PlayerData and play a sound on success. They show an alert for each
 * known negative result code. They close the panel through waitEnergy, which fires m_endCallBack
 * before hiding it.
 */
using UnityEngine;

public class EnergyTishiManage : MonoBehaviour {

    public UILabel m_time;
    /// <summary>
    /// Coin price passed to PlayerData.buyEnergy.
    /// </summary>
    private int m_castCoin = 20;
    private bool m_timeLabelShow;
    private int m_maxNum;
	
	public GameObject m_EnergyPanel;
	
	public UILabel m_num;
	private int m_energyMedicNum;

	public delegate void endFunction();
    public endFunction m_endCallBack;
    public AudioClip m_getEnergySound;

	// Use this for initialization
	void Start () 
	{
        if (m_time)
        {
            m_time.enabled = m_timeLabelShow;
        }
        // The maximum is read once in Start, so Update compares against this cached value.
        m_maxNum = PlayerData.Instance.EnergyMaxNum;
		m_energyMedicNum = PlayerData.Instance.getEnergyMedic();
		m_num.text = "剩余：" + PlayerData.Instance.getEnergyMedic() + "个";
	}
	
	// Update is called once per frame
	void Update () {
        if (m_time != null)
        {
            int nEnergy = PlayerData.Instance.EnergyNum;
            // m_timeLabelShow tracks the label state, so enabled is written only when energy
            // crosses the maximum.
            if (nEnergy >= m_maxNum)
            {
                if (m_timeLabelShow)
                {
                    m_timeLabelShow = false;
                    m_time.enabled = m_timeLabelShow;
                }
                
            }
            else
            {
                if (!m_timeLabelShow)
                {
                    m_timeLabelShow = true;
                    m_time.enabled = m_timeLabelShow;
                }
                m_time.text = PlayerData.Instance.getEnergyLeftTime();
            }
        }

		
		if(m_num != null){
			// The cached count avoids rebuilding the label text every frame.
			if(m_energyMedicNum != PlayerData.Instance.getEnergyMedic()){
				m_num.text = "剩余：" + PlayerData.Instance.getEnergyMedic() + "个";
				m_energyMedicNum = PlayerData.Instance.getEnergyMedic();
			}
		}
	}
	public void waitEnergy(){
		if(m_endCallBack != null)
            m_endCallBack();
		m_EnergyPanel.SetActive(false);
	}
	
	public void buyEnergy(){
		int result = PlayerData.Instance.buyEnergy(m_castCoin);
        // A result of 1 or more is success. -1, -2 and -3 each map to an alert, and any other
        // negative value shows nothing. The panel closes in every case.
        if (result >= 1)
        {
            if (PlayerPrefs.GetInt("audioMusic") == 0)
            {
                AudioSource.PlayClipAtPoint(m_getEnergySound, transform.position);
            }
        }
        else if (result == -1)
            showMessage(1, StringManage.str_alert_errData);
        else if (result == -2)
            showMessage(1, StringManage.str_alert_fullEnergy);
        else if (result == -3)
        {
            // In the shooting, pause and aim scenes the shortage alert uses message type 1, and
            // elsewhere it uses type 2.
            if (PlayerData.Instance.m_playerInScene == GameScene.GameShootScene || PlayerData.Instance.m_playerInScene == GameScene.GamePauseScene || PlayerData.Instance.m_playerInScene == GameScene.GameAimScene)
                showMessage(1, StringManage.str_alert_moneyNotEnoughToBuy);
            else
                showMessage(2, StringManage.str_alert_moneyNotEnoughToBuy);
        }
		waitEnergy();
	}
	
	public void useEnergyMedic(){
		int result = PlayerData.Instance.useEnergyMedic();
		if(result >= 1){
			if(PlayerPrefs.GetInt("audioMusic") == 0){
                AudioSource.PlayClipAtPoint(m_getEnergySound, transform.position);
			}
			// A successful medic closes the panel only once energy is full; otherwise the panel
			// stays open for another use.
			if(PlayerData.Instance.EnergyNum >= PlayerData.Instance.EnergyMaxNum){
				waitEnergy();
			}
		}else if(result == -1){
			showMessage(1, StringManage.str_alert_medicNotEnough);
			waitEnergy();
		}else if(result == -2){
			showMessage(1, StringManage.str_alert_fullEnergy);
			waitEnergy();
		}else if(result == -3){
			showMessage(1, StringManage.str_alert_errData);
			waitEnergy();
		}
	}

    /// <summary>
    /// Prefers the switch control and falls back to UIInputControl, whose ShowMessage takes its
    /// arguments in the other order. With neither present, nothing is shown.
    /// </summary>
    void showMessage(int nId, string str)
    {
        if (UISwitchInputControl.getInstance != null)
            UISwitchInputControl.getInstance.ShowMessage(nId, str);
        else if (UIInputControl.getInstance != null)
            UIInputControl.getInstance.ShowMessage(str, nId);
    }
}
