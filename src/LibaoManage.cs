/*
 * Drives a pack purchase screen keyed by the pack id in m_id. The public entry methods set m_id
 * and call showLiBao, which highlights the matching LibaoItem, picks the info image, and shows
 * either the buy button or the bought marker according to PlayerData.getLockInfo. buyGoods sends
 * the goods code for m_id and registers getLibaoSucCallBack, which closes the screen and reports
 * the pack. When the screen opens as an alert, hideButton hides the item list and the info image,
 * Update recentres the image on the next frame, and exitShow restores both.
 */
using UnityEngine;

public class LibaoManage : MonoBehaviour {

    public GameObject m_parents;
    public UITexture m_info;
    public Texture[] m_infoImage;

    public UITexture m_btnshaluda;
    public UITexture m_btnsheshada;
    public Texture[] m_btnImage;

    public UIButton m_button;
    public UITexture m_btnIco;

    public GameObject m_hasBuy;

    public LibaoItem[] m_item;

    /// <summary>
    /// The entry methods set this to 1, 2, 4, 5 or 6, and clickInit copies getNotBuyId. Any other
    /// value matches no case in showLiBao, buyGoods or getLibaoSucCallBack.
    /// </summary>
    private int m_id = 1;

    /// <summary>
    /// Set by hideButton so that exitShow knows to reactivate the item objects.
    /// </summary>
    private bool m_isAlert;

    public GameObject m_ZPTextureObj;

    /// <summary>
    /// m_isOldImageVec asks Update to move the info image on the next frame. m_isOldImageBackVec
    /// records that the move happened, so exitShow puts the image back at m_oldImageVec.
    /// </summary>
    private bool m_isOldImageVec = false;
    private bool m_isOldImageBackVec = false;
    private Vector3 m_oldImageVec;

    /// <summary>
    /// Runs the deferred move once: it saves the image's local position, sets it to zero and
    /// re-enables the image that hideButton disabled.
    /// </summary>
    void Update()
    {
        if (m_isOldImageVec)
        {
            m_isOldImageVec = false;
            m_isOldImageBackVec = true;
            m_oldImageVec = m_info.transform.localPosition;
            m_info.transform.localPosition = Vector3.zero;
            m_info.enabled = true;
        }
    }

    /// <summary>
    /// Every item's selection is cleared before one is selected, so only the current pack's item
    /// stays marked.
    /// </summary>
    public void showLiBao()
    {
        UISwitchInputControl.getInstance.isShow();
        for (int i = 0; i < m_item.Length; i++)
        {
            m_item[i].setDisClick();
        }
        switch (m_id)
        {
            case 1:
                m_item[0].setClick();
                m_info.mainTexture = m_infoImage[0];

                // A lock value of 1 hides the buy button and shows the bought marker; any other
                // value shows the button.
                if (PlayerData.Instance.getLockInfo(1) == 1)
                {
                    m_button.gameObject.SetActive(false);
                    m_hasBuy.SetActive(true);
                }
                else
                {
                    m_hasBuy.SetActive(false);
                    m_button.gameObject.SetActive(true);
                }

                m_ZPTextureObj.SetActive(true);

                break;
            case 2:
                m_item[1].setClick();
                m_info.mainTexture = m_infoImage[1];

                if (PlayerData.Instance.getLockInfo(2) == 1)
                {
                    m_button.gameObject.SetActive(false);
                    m_hasBuy.SetActive(true);
                }
                else
                {
                    m_hasBuy.SetActive(false);
                    m_button.gameObject.SetActive(true);
                }
                m_ZPTextureObj.SetActive(true);

                break;
            case 4:
                m_item[2].setClick();
                m_info.mainTexture = m_infoImage[2];

                if (PlayerData.Instance.getLockInfo(4) == 1)
                {
                    m_button.gameObject.SetActive(false);
                    m_hasBuy.SetActive(true);
                }
                else
                {
                    m_hasBuy.SetActive(false);
                    m_button.gameObject.SetActive(true);
                }

                m_ZPTextureObj.SetActive(true);

                break;
            // Packs 5 and 6 have a third state. A lock value other than 1 or 0, such as -1, shows
            // the shared image m_infoImage[5] and hides the button, the bought marker and
            // m_ZPTextureObj.
            case 5:
                m_item[3].setClick();

                if (PlayerData.Instance.getLockInfo(5) == 1)
                {
                    m_button.gameObject.SetActive(false);
                    m_hasBuy.SetActive(true);
                    m_info.mainTexture = m_infoImage[3];
                    m_ZPTextureObj.SetActive(true);
                }
                else if (PlayerData.Instance.getLockInfo(5) == 0)
                {
                    m_hasBuy.SetActive(false);
                    m_info.mainTexture = m_infoImage[3];
                    m_button.gameObject.SetActive(true);
                    m_ZPTextureObj.SetActive(true);
                }
                else
                {
                    m_hasBuy.SetActive(false);
                    m_info.mainTexture = m_infoImage[5];
                    m_button.gameObject.SetActive(false);
                    m_ZPTextureObj.SetActive(false);
                }


                break;
            case 6:
                m_item[4].setClick();

                if (PlayerData.Instance.getLockInfo(6) == 1)
                {
                    m_button.gameObject.SetActive(false);
                    m_hasBuy.SetActive(true);
                    m_info.mainTexture = m_infoImage[4];
                    m_ZPTextureObj.SetActive(true);
                }
                else if (PlayerData.Instance.getLockInfo(6) == 0)
                {
                    m_hasBuy.SetActive(false);
                    m_info.mainTexture = m_infoImage[4];
                    m_button.gameObject.SetActive(true);
                    m_ZPTextureObj.SetActive(true);
                }
                else
                {
                    m_hasBuy.SetActive(false);
                    m_info.mainTexture = m_infoImage[5];
                    m_button.gameObject.SetActive(false);
                    m_ZPTextureObj.SetActive(false);
                }

                break;
        }
        
    }

    /// <summary>
    /// AlertLiBao calls this first. The info image stays disabled until Update moves it and
    /// re-enables it on the next frame.
    /// </summary>
    public void hideButton()
    {
        m_isAlert = true;
        for (int i = 0; i < m_item.Length; i++)
        {
            m_item[i].gameObject.SetActive(false);
        }

        m_isOldImageVec = true;
        m_info.enabled = false;
    }

    /// <summary>
    /// The screen opens on the pack that getNotBuyId returns. Both side button textures switch to
    /// m_btnImage[2] only when getLockInfo(5) is -1.
    /// </summary>
    public void clickInit()
    {
        m_id = PlayerData.Instance.getNotBuyId();
        if (PlayerData.Instance.getLockInfo(5) != -1)
        {
            m_btnshaluda.mainTexture = m_btnImage[0];
            m_btnsheshada.mainTexture = m_btnImage[1];
        }
        else
        {
            m_btnshaluda.mainTexture = m_btnImage[2];
            m_btnsheshada.mainTexture = m_btnImage[2];
        }
        showLiBao();
    }

    public void newUser()
    {
        m_id = 1;
        showLiBao();
    }

    public void shalu()
    {
        m_id = 2;
        showLiBao();
    }

    public void jusha()
    {
        m_id = 4;
        showLiBao();
    }

    public void shaluda()
    {
        m_id = 5;
        showLiBao();
    }

    public void jushada()
    {
        m_id = 6;
        showLiBao();
    }

    /// <summary>
    /// Maps alert ids to packs: 1 to 1, 2 to 2, 3 to 4, 4 to 5, 5 to 6. Ids 4 and 5 go through
    /// showBig, which selects the pack it shows for buyGoods.
    /// </summary>
    public void AlertLiBao(int id)
    {
        // Runs for every id, including ids that no case matches, so the item list is always hidden
        // and the image move is always armed.
        hideButton();
        switch (id)
        { 
            case 1:
                {
                    newUser();
                    break;
                }
            case 2:
                {
                    shalu();
                    break;
                }
            case 3:
                {
                    jusha();
                    break;
                }
            case 4:
                {
                    showBig(id);
                    break;
                }
            case 5:
                {
                    showBig(id);
                    break;
                }
        }

        // Cleared after any id, whether or not a case handled it.
        PlayerData.Instance.m_showLibao = false;
    }

    /// <summary>
    /// Unlike showLiBao, this does not clear the other items' selection, touch m_ZPTextureObj or
    /// call isShow. It shows the buy button for any lock value other than 1.
    /// </summary>
    public void showBig(int id)
    {
        switch (id)
        { 
            case 4:
                {
                    // m_id must track the pack shown here, so that buyGoods and
                    // getLibaoSucCallBack act on it.
                    m_id = 5;
                    m_item[3].setClick();

                    if (PlayerData.Instance.getLockInfo(5) == 1)
                    {
                        m_button.gameObject.SetActive(false);
                        m_hasBuy.SetActive(true);
                        m_info.mainTexture = m_infoImage[3];
                    }
                    else
                    {
                        m_hasBuy.SetActive(false);
                        m_info.mainTexture = m_infoImage[3];
                        m_button.gameObject.SetActive(true);
                    }

                    break;
                }
            case 5:
                {
                    m_id = 6;
                    m_item[4].setClick();

                    if (PlayerData.Instance.getLockInfo(6) == 1)
                    {
                        m_button.gameObject.SetActive(false);
                        m_hasBuy.SetActive(true);
                        m_info.mainTexture = m_infoImage[4];
                    }
                    else
                    {
                        m_hasBuy.SetActive(false);
                        m_info.mainTexture = m_infoImage[4];
                        m_button.gameObject.SetActive(true);
                    }

                    break;
                }
        }

    }

    /// <summary>
    /// Each pack id maps to a goods code; for example, pack 5 sends 21 to RMBBuyGoods. The callback
    /// is assigned even when m_id matches no case.
    /// </summary>
    public void buyGoods()
    {
        switch (m_id)
        {
            case 1:
                PlayerData.Instance.RMBBuyGoods(12);
                break;
            case 2:
                PlayerData.Instance.RMBBuyGoods(13);
                break;
            case 4:
                PlayerData.Instance.RMBBuyGoods(20);
                break;
            case 5:
                PlayerData.Instance.RMBBuyGoods(21);
                break;
            case 6:
                PlayerData.Instance.RMBBuyGoods(22);
                break;

        }
        // The callback reads m_id when it runs, so selecting another pack before it fires changes
        // what it reports.
        PlayerData.Instance.m_rmbCallBack = new PlayerData.RMBCallBack(getLibaoSucCallBack);
    }

    /// <summary>
    /// Pack ids 1, 2, 4, 5 and 6 are reported to hasGunShowGetGoods as 1 to 5, the same numbering
    /// AlertLiBao takes. The screen closes without the restore that exitShow performs.
    /// </summary>
    public void getLibaoSucCallBack()
    {
        m_parents.SetActive(false);
        switch (m_id)
        {
            case 1:
                UISwitchInputControl.getInstance.hasGunShowGetGoods(1);
                break;
            case 2:
                UISwitchInputControl.getInstance.hasGunShowGetGoods(2);
                break;
            case 4:
                UISwitchInputControl.getInstance.hasGunShowGetGoods(3);
                break;
            case 5:
                UISwitchInputControl.getInstance.hasGunShowGetGoods(4);
                break;
            case 6:
                UISwitchInputControl.getInstance.hasGunShowGetGoods(5);
                break;

        }

    }

    /// <summary>
    /// Restores only what an alert changed. The items come back only if hideButton ran, and the
    /// image returns to its saved position only if Update had moved it.
    /// </summary>
    public void exitShow()
    {
        UISwitchInputControl.getInstance.UICallBack();
        m_parents.SetActive(false);

        if (m_isAlert)
        { 
            for (int i = 0; i < m_item.Length; i++)
            {
                m_item[i].gameObject.SetActive(true);
            }
            m_isAlert = false;
        }

        if (m_isOldImageBackVec)
        {
            m_isOldImageBackVec = false;
            m_info.transform.localPosition = m_oldImageVec;
        }
    }
}
