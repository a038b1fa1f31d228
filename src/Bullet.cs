/*
 * Drives a bullet's visible model. CameraRun picks the normal or piercing model by
 * Player.isPiercing, and Update then spins that model's transform by m_addVec degrees each frame.
 * A heat-shader value ramps while _weiBullet is set, and any collision destroys the bullet.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
    public GameObject m_Bullet_Nomal;
    public GameObject m_Bullet_Piercing;

    public Transform m_Bullet_Nomal_zhuan;
    public Transform m_Bullet_Piercing_zhuan;
    private Transform m_Bullet_zhuan;

    public GameObject m_Bullet_Camera_Pos;
    public GameObject m_Bullet_wei;
    private bool _weiBullet = false;
    private float _weiValue;

    private Vector3 m_addVec = new Vector3(0, 50, 0);
    

    void Update () {
        if(_weiBullet) {
            if(_weiValue < 0.1f) {
                m_Bullet_wei.renderer.material.SetFloat("_HeatForce", _weiValue);
                _weiValue += 0.00002f;
            } else {
                _weiBullet = false;
            }
        }
        if (m_Bullet_zhuan != null) {
            m_Bullet_zhuan.localEulerAngles += m_addVec;
        }
    }

    void OnCollisionEnter(Collision collisionInfo) {
        Destroy(gameObject);
    }

    public void CameraRun() {
        if(Player.getInstance.isPiercing) {
            m_Bullet_Nomal.SetActive(false);
            m_Bullet_Piercing.SetActive(true);
            m_Bullet_zhuan = m_Bullet_Piercing_zhuan;
        } else {
            m_Bullet_Piercing.SetActive(false);
            m_Bullet_Nomal.SetActive(true);
            m_Bullet_zhuan = m_Bullet_Nomal_zhuan;
        }
    }

    public void setBulletSpeed(bool speed) {
        if(speed) {
            // true triples the spin (50 → 150 per frame). false cuts 5% per call (150 → 142.5),
            // but only while the spin is above 2.
            m_addVec.y += m_addVec.y * 2;
        } else if (m_addVec.y > 2) {
            m_addVec.y -= m_addVec.y * 0.05f;
        }
    }
}
