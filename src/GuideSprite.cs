/*
 * Frames a hole whose corner sits at point: m_left_up is placed there, and the four sprites are
 * sized so each pair spans 3000 on its axis.
 */
using UnityEngine;

public class GuideSprite : MonoBehaviour {
    public UISprite m_left_up;
    private WH m_lu_wh;
    public UISprite m_left_down;
    private WH m_ld_wh;
    public UISprite m_right_up;
    private WH m_ru_wh;
    public UISprite m_right_down;
    private WH m_rd_wh;


    private float height = 640f; // 左右一半
    private float width = 1136f; // 上下一半
    
    public void setInfo(Vector3 point, float p_width = 0, float p_height = 0) { // local position 摆放位置 width
        // Every call works in a 3000 × 3000 area, 1500 each side of the origin.
        width = 3000f;
        height = 3000f;
        // A zero size argument falls back to the point's own coordinate, so 0 cannot mean zero.
        if(p_width == 0) {
            p_width = point.x;
        }
        if(p_height == 0) {
            p_height = point.y;
        }
        m_left_up.transform.localPosition = point;
        float y = p_height;
        float x = p_width;
        // y is clamped to ±1500. For example, y = 200 gives the upper pair 1300 and the lower pair
        // 1700, and y = 1600 gives 0 and 3000.
        if(y >= height * 0.5f) {
            m_lu_wh.heigh = 0;
            m_ru_wh.heigh = 0;
            m_ld_wh.heigh = height;
            m_rd_wh.heigh = height;
        } else if(y <= -height * 0.5f) {
            m_ld_wh.heigh = 0;
            m_rd_wh.heigh = 0;
            m_lu_wh.heigh = height;
            m_ru_wh.heigh = height;
        } else {
            m_lu_wh.heigh = height * 0.5f - y;
            m_ru_wh.heigh = height * 0.5f - y;
            m_ld_wh.heigh = height * 0.5f + y;
            m_rd_wh.heigh = height * 0.5f + y;
        }
        // Likewise, x = -100 gives the left pair 1400 and the right pair 1600.
        if(x >= width * 0.5f) {
            m_ru_wh.width = 0;
            m_rd_wh.width = 0;
            m_lu_wh.width = width * 0.5f;
            m_ld_wh.width = width * 0.5f;
        } else if(x <= -width * 0.5f) {
            m_lu_wh.width = 0;
            m_ld_wh.width = 0;
            m_ru_wh.width = width * 0.5f;
            m_rd_wh.width = width * 0.5f;
        } else {
            m_ru_wh.width = width * 0.5f - x;
            m_rd_wh.width = width * 0.5f - x;
            m_lu_wh.width = width * 0.5f + x;
            m_ld_wh.width = width * 0.5f + x;
        }
        m_left_up.height = (int)(m_lu_wh.heigh);
        m_left_up.width = (int)(m_lu_wh.width);
        // The lower-left and upper-right sprites take the stored width as their height and the
        // stored heigh as their width. The other two are set straight, and every cast truncates.
        m_left_down.height = (int)m_ld_wh.width;
        m_left_down.width = (int)m_ld_wh.heigh;
        m_right_up.height = (int)m_ru_wh.width;
        m_right_up.width = (int)m_ru_wh.heigh;
        m_right_down.height = (int)m_rd_wh.heigh;
        m_right_down.width = (int)m_rd_wh.width;
    }
}
