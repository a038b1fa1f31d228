/*
 * Shows a guide hint texture while the player is in region 1 at primary map 10 or lower and the
 * linked m_guide object is inactive, and hides it otherwise. Start runs the attached GuideShouAnim
 * and hides the texture, then Update checks the condition every frame.
 */
using UnityEngine;


public class GuideClickStart : MonoBehaviour
{
    public GameObject m_guide;

    private bool m_shouldShow = false;
    /// <summary>
    /// Mirrors whether the texture is enabled, so Update touches the component only when the wanted
    /// state changes.
    /// </summary>
    private bool m_isShown = false;

    void Start()
    {
        gameObject.GetComponent<GuideShouAnim>().runAnim();
        // Starts hidden to match m_isShown being false.
        gameObject.GetComponent<UITexture>().enabled = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (PlayerData.Instance.MapPrimary <= 10 && PlayerData.Instance.MapRegion == 1 && !m_guide.activeSelf)
        {
            m_shouldShow = true;
        }
        else
        {
            m_shouldShow = false;
        }

        if (m_shouldShow && !m_isShown)
        {
            gameObject.GetComponent<UITexture>().enabled = true;
            m_isShown = true;
        }
        else if(!m_shouldShow && m_isShown)
        {
            gameObject.GetComponent<UITexture>().enabled = false;
            m_isShown = false;
        }
    }
}
