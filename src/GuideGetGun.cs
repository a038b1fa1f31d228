/*
 * Shows a gun preview for a guide step. showInfo selects gun 0,0, records the preview and camera
 * states, switches the preview camera on and plays the upgrade effect. back restores what showInfo
 * recorded, fires m_endCallBack and hides this object, so showInfo must run first.
 */
using UnityEngine;

public class GuideGetGun : MonoBehaviour 
{
    public Camera m_falseCamera;
    public Camera m_trueCamera;

    public ShowGunControl m_control;

    public GameObject m_gunShow;

    /// <summary>
    /// Saved by showInfo and read by back.
    /// </summary>
    private bool m_oldGunShowState;
    private bool m_oldCameraState;

    public delegate void endFunction();
    public endFunction m_endCallBack;
  

    void Start()
    {
    }

    public void showInfo()
    {
        gameObject.SetActive(true);
        m_control.choseGun(0,0);
        m_oldGunShowState = m_gunShow.activeSelf;
        m_gunShow.SetActive(true);
        m_oldCameraState = m_falseCamera.gameObject.activeSelf;
        m_falseCamera.gameObject.SetActive(false);
        m_trueCamera.gameObject.SetActive(true);
        // Depth 10 draws this camera above cameras of lower depth.
        m_trueCamera.depth = 10;

        m_control.showGunUpdateSucEffect();
    }

    public void back()
    {
        if (m_oldCameraState)
        {
            m_falseCamera.gameObject.SetActive(true);
        }
        // The callback runs before the preview and cameras are put back.
        if (m_endCallBack != null)
            m_endCallBack();
        m_gunShow.SetActive(m_oldGunShowState);
        m_trueCamera.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
