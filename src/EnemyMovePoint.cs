/*
 * Holds fixed scene positions as static arrays: one spawn point, three rows of four move points
 * and three rows of two patrol points. Every height is either m_floor or m_bridge.
 */
using UnityEngine;

public class EnemyMovePoint
{
    /// <summary>
    /// These shared heights are used by every point. In the third move row, the middle two points
    /// use m_bridge.
    /// </summary>
    private static float m_floor = 1.675587f;
    private static float m_bridge = 6.275587f;
    //出生位置
    public static Vector3[] m_beginPoint = new Vector3[]
    {
        new Vector3(-25f,m_floor,-23.79f),
    };
    //移动位置
    public static Vector3[,] m_movePoint = new Vector3[,]
    {
        //第一阵营
        {
            new Vector3(-22f,m_floor,-22f),
            new Vector3(-14f,m_floor,-29f),
            new Vector3(-9.6f,m_floor,-23.89f),
            new Vector3(2.1f,m_floor,-26f),
        },
        //第二阵营
        {
            new Vector3(-14f,m_floor,-17f),
            new Vector3(-9.6f,m_floor,-23.89f),
            new Vector3(-3f,m_floor,-21f),
            new Vector3(3.14f,m_floor,-23f),
        },
        //第三阵营
        {
            new Vector3(-24f,m_floor,-6.78f),
            new Vector3(-13.3f,m_bridge,2.7f),
            new Vector3(-3.4f,m_bridge,2.7f),
            new Vector3(2.16f,m_floor,-15f),
        }
    };
    /// <summary>
    /// Each row holds two patrol endpoints, and the third row sits at m_bridge height. Rows of a
    /// Vector3[,] must all have the same length.
    /// </summary>
    public static Vector3[,] m_patrol = new Vector3[,]
    {
        {
            new Vector3(-22f,m_floor,-35f),
            new Vector3(-22f,m_floor,8.6f),
        },
        {
            new Vector3(-1.8f,m_floor,16f),
            new Vector3(-1.8f,m_floor,-38.7f),
        },
        {
            new Vector3(-14.8f,m_bridge,4.3f),
            new Vector3(1.4f,m_bridge,3.66f),
        }
    };
}
