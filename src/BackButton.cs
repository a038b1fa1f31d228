/*
 * Switches a texture and this button's sprite atlas between two configured sets: index 0 by
 * setToGun, index 1 by setBack.
 */
using UnityEngine;

public class BackButton : MonoBehaviour
{
    public Texture[] m_tex;
    public UITexture m_uitex;
    public UISprite m_selfSprite;
    public UIAtlas[] m_Atlas;
    public void setToGun()
    {
        m_uitex.mainTexture = m_tex[0];
        m_selfSprite.atlas = m_Atlas[0];
    }

    public void setBack()
    {
        m_uitex.mainTexture = m_tex[1];
        m_selfSprite.atlas = m_Atlas[1];
    }
}
