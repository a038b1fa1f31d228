/*
 * Configures a gun's purchase panel. For the locked first rifle it shows only the unlock button.
 * Otherwise it shows a coin button, a money button or both, depending on which prices are above
 * zero. An "or" marker appears when both buttons are shown, and the old and sale coin prices
 * appear only when coin is the sole option.
 */
using UnityEngine;

public class GunBuyPanelManage : MonoBehaviour
{
    public UIButton m_buyUseMoney;
    public UIButton m_buyUseCoin;
    public UIButton m_buyShouldUnlock;
    public UITexture m_or;
    public GameObject m_WriteObj;
    public UILabel m_write_1;
    public UILabel m_write_2;

    public void setInfo(int gunType, int gunId)
    {
        if (gunType == 1 && gunId == 0)
        {   //突击步枪的第一把枪，即：小米步枪的通关解锁
            // Lock slot 3 equal to 0 hides every purchase control and shows only the unlock
            // button, returning before any price lookup.
            if (PlayerData.Instance.getLockInfo(3) == 0) //突击步枪未解锁
            {
                m_buyUseCoin.gameObject.SetActive(false);
                m_buyUseMoney.gameObject.SetActive(false);
                m_or.gameObject.SetActive(false);
                m_WriteObj.SetActive(false);
                m_buyShouldUnlock.gameObject.SetActive(true);
                return;
            }
        }
        m_buyShouldUnlock.gameObject.SetActive(false);

        GunStruct t_gun = TSingleton<GunDataManage>.Instance.getGun(gunType, gunId);
        int t_count = 0;
        bool t_bHasDrawYuan = false;
        if (t_gun.getNeedCoin() > 0)
        {
            m_buyUseCoin.gameObject.SetActive(true);
            t_bHasDrawYuan = true;
            t_count++;
        }
        else
        {
            m_buyUseCoin.gameObject.SetActive(false);
        }
        if (t_gun.getNeedMoney() > 0)
        {
            m_buyUseMoney.gameObject.SetActive(true);
            // Cleared here so the price labels show only when coin is the only option; with both
            // prices above zero the two-button branch below ignores this flag, and with neither
            // every button and label stays hidden.
            t_bHasDrawYuan = false;
            t_count++;
        }
        else
        {
            m_buyUseMoney.gameObject.SetActive(false);
        }
        if (t_count >= 2)
        {
            m_WriteObj.SetActive(false);
            m_or.gameObject.SetActive(true);
        }
        else
        {
            m_or.gameObject.SetActive(false);
            if (t_bHasDrawYuan)
            {
                m_WriteObj.SetActive(true);
                m_write_1.text = t_gun.getOldCoin().ToString();
                m_write_2.text = t_gun.getCoinSale().ToString();
            }
            else
            {
                m_WriteObj.SetActive(false);
            }
        }
    }
}
