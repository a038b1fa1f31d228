/*
 * Turns shooting flags into enemy shots each frame while the game is not over. Other code raises
 * m_isShooting and, for snipers, m_snipInterrupt or m_isEndShoot; Update consumes them. Start aims
 * at the camera or player, clones a hit marker under a shared parent, and picks a random aim
 * offset plus an end offset on the opposite side of each axis. A sniper fires every frame while
 * the flag holds: caculateLiner sweeps the offset toward the end point and then toward a small
 * point near the target, and ShootEffect draws a pulsing beam to whatever a raycast hits. A
 * non-sniper's flag is cleared after one Shoot, and its beam is hidden after m_shootLineTime.
 */
using UnityEngine;

// 敌人射击.
public class EnemyShoot : MonoBehaviour
{
    /// <summary>
    /// For non-snipers one raise gives one Shoot call. For snipers it keeps Shoot running every
    /// frame until cleared.
    /// </summary>
    public bool m_isShooting = false;         //是否射击
    // 射击 设置.
    public float m_maxAttack = 10f;
    public float m_minAttack = 1f;

    public float flashIntensity = 3f;
    public float fadeSpeed = 10f;
    float m_shootLineTime = 0.7f;	// 显示射击线时间.

    private Light m_laserShotLight;
    private Transform m_playerTransform;

    /// <summary>
    /// Time the beam was last drawn or hidden. Non-sniper beams are hidden once m_shootLineTime has
    /// passed since it.
    /// </summary>
    private float backTime;
    private Transform m_selfTransform;
    private LineRenderer lRenderer = null;  //线段渲染
    public float scrollSpeed = 0.5f;
    public float pulseSpeed = 1.5f;
    public float noiseSize = 1;

    /// <summary>
    /// Shared parent found by tag; each enemy's marker clone is placed under it.
    /// </summary>
    private GameObject _shootPoint = null;

    /// <summary>
    /// Start overwrites this with a clone of the FshootPoint-tagged object. ShootEffect moves the
    /// clone to the hit point.
    /// </summary>
    public GameObject shootPoint = null;
    private GameObject fShootPoint = null;

    /// <summary>
    /// Beam width is max(minWidth, pulse) * maxWidth with pulse in 0..1. With both at 0.5 the width
    /// swings between 0.25 and 0.5.
    /// </summary>
    public float maxWidth = 0.5f;
    public float minWidth = 0.5f;
    /// <summary>
    /// Chooses which half of Update runs.
    /// </summary>
    public bool m_isSnipe = false;

    /// <summary>
    /// Start of the sweep. After an interrupt it becomes the offset reached so far.
    /// </summary>
    private Vector3 m_randPoint;
    /// <summary>
    /// Current offset added to the aim point, moved each frame by caculateLiner.
    /// </summary>
    private Vector3 m_vector;
    private float aniDir = 1;

    public float m_speed;
    public bool m_isEndShoot = false;
    public bool m_snipInterrupt = false;
    private Enemy m_enemy;
    /// <summary>
    /// Length of one sniper sweep in seconds. Zero or less leaves the aim still.
    /// </summary>
    public float m_shootTime;
    /// <summary>
    /// Fraction of m_shootTime spent moving from the start offset to the end offset.
    /// </summary>
    private float m_speedN = 0.8f;
    /// <summary>
    /// -1 means not yet computed. It is fixed at the first sweep, so later changes to m_shootTime
    /// or m_speedN do not change it.
    /// </summary>
    private float t_upDown = -1;
    private Vector3 m_randPointEnd;
    private float m_culBackTime; // 上次射击准备时间.
    /// <summary>
    /// Final offset, within ±0.2 on x and y. The second sweep phase closes in on it.
    /// </summary>
    private Vector3 m_randEndPoint;
    public Transform handTransform;
    public BulletEffect gunShootEffect;
    public AudioClip gunShootAudio;
    private AudioSource selfAudioSource;
    /// <summary>
    /// True once m_culBackTime holds this aim's start time.
    /// </summary>
    private bool m_isbackTime = false;

    // Use this for initialization
    void Start()
    {
        selfAudioSource = GetComponent<AudioSource>();

        // The MainCamera tag wins, with Player as fallback. If neither exists, m_playerTransform
        // stays null.
        GameObject target = GameObject.FindGameObjectWithTag("MainCamera");
        if (target == null)
        {
            target = GameObject.FindGameObjectWithTag("Player");
        }
        if (target != null)
        {
            m_playerTransform = target.transform;
        }

        m_selfTransform = transform;

        // Both tagged objects must exist, since the clone and its parenting use them directly.
        _shootPoint = GameObject.FindGameObjectWithTag("shootPointers");
        fShootPoint = GameObject.FindGameObjectWithTag("FshootPoint");
        shootPoint = Instantiate(fShootPoint, transform.position, transform.rotation) as GameObject;
        shootPoint.transform.parent = _shootPoint.transform;

        m_enemy = GetComponent<Enemy>();

        lRenderer = GetComponentInChildren<LineRenderer>();

        // Random.Range(-10, 10) on ints gives -10..9, so "> 0" holds 9 times in 20. The nested
        // choice puts x and y in one of four quadrants, each axis between 0.5 and 1.5 away from
        // zero.
        if (Random.Range(-10, 10) > 0)
        {
            if (Random.Range(-10, 10) > 0)
            {
                // The int overload for z gives only -1 or 0.
                m_randPoint = new Vector3(Random.Range(-1.5f, -0.5f), Random.Range(0.5f, 1.5f), Random.Range(-1, 1));
            }
            else
            {
                m_randPoint = new Vector3(Random.Range(-1.5f, -0.5f), Random.Range(-1.5f, -0.5f), Random.Range(-1, 1));
            }
        }
        else
        {
            if (Random.Range(-10, 10) > 0)
            {
                m_randPoint = new Vector3(Random.Range(0.5f, 1.5f), Random.Range(-1.5f, -0.5f), Random.Range(-1, 1));
            }
            else
            {
                m_randPoint = new Vector3(Random.Range(0.5f, 1.5f), Random.Range(0.5f, 1.5f), Random.Range(-1, 1));
            }
        }

        float z = 0;
        float x = 0;
        float y = 0;

        // Each end axis takes the opposite sign of the start, with size 0.5 to 1. A start of
        // (-1.2, 0.8, 0) gives an end x in 0.5..1, y in -1..-0.5 and z in 0.5..1. Since start z is
        // never above 0, end z always lands in 0.5..1.
        if (m_randPoint.x > 0)
        {
            x = Random.Range(-1f, -0.5f);
        }
        else
        {
            x = Random.Range(0.5f, 1f);
        }

        if (m_randPoint.y > 0)
        {
            y = Random.Range(-1f, -0.5f);
        }
        else
        {
            y = Random.Range(0.5f, 1f);
        }

        if (m_randPoint.z > 0)
        {
            z = Random.Range(-1f, -0.5f);
        }
        else
        {
            z = Random.Range(0.5f, 1f);
        }

        m_randPointEnd = new Vector3(x, y, z);

        m_vector = m_randPoint;

        if (shootPoint)
        {
            shootPoint.renderer.enabled = false;
        }

        // A small random point near the target, where a sniper sweep finishes.
        m_randEndPoint = new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), 0f);
    }

    // Update is called once per frame
    private void Update()
    {
        // While the game is over, no flags are consumed and beams stay as they are.
        if (GameControl.getInstance.GameStatus == GameControl.enGameStatus.gameover)
        {
            return;
        }

        if (!m_isSnipe)
        {
            if (m_isShooting)
            {
                m_isShooting = false;
                Shoot();
            }

            // Hides a non-sniper beam and marker once 0.7 s have passed since it was last drawn.
            if (lRenderer && lRenderer.enabled && Time.time - backTime >= m_shootLineTime)
            {
                lRenderer.enabled = false;
                if (shootPoint)
                {
                    shootPoint.renderer.enabled = false;
                }
                backTime = Time.time;
            }
        }
        else
        {
            // An interrupt hides the beam and makes the offset reached so far the new start. It
            // picks a fresh opposite end and clears the timing flag so the next shot restarts the
            // sweep.
            if (m_snipInterrupt)
            {
                m_snipInterrupt = false;
                lRenderer.enabled = false;
                if (shootPoint)
                {
                    shootPoint.renderer.enabled = false;
                }
                m_randPoint = m_vector;
                float z = 0;
                float x = 0;
                float y = 0;
                if (m_randPoint.x > 0)
                {
                    x = Random.Range(-1f, -0.5f);
                }
                else
                {
                    x = Random.Range(0.5f, 1f);
                }

                if (m_randPoint.y > 0)
                {
                    y = Random.Range(-1f, -0.5f);
                }
                else
                {
                    y = Random.Range(0.5f, 1f);
                }

                if (m_randPoint.z > 0)
                {
                    z = Random.Range(-1f, -0.5f);
                }
                else
                {
                    z = Random.Range(0.5f, 1f);
                }
                m_randPointEnd = new Vector3(x, y, z);

                m_vector = m_randPoint;
                m_isbackTime = false;
            }

            // Remembers when the shot began once per aim; an interrupt or the shot's end clears
            // m_isbackTime, so the next aim sweeps again from its own start.
            if (m_isShooting && !m_isbackTime)
            {
                m_culBackTime = Time.time;
                m_isbackTime = true;
            }

            // Unlike the non-sniper path, the flag is not cleared here, so the beam redraws every
            // frame.
            if (m_isShooting)
            {
                Shoot();
            }

            // An end request hides the beam and clears both shooting flags through
            // stopSnipeEffect.
            if (m_isEndShoot)
            {
                m_isEndShoot = false;
                stopSnipeEffect();
            }
        }
    }

    //射击特效
    public void shootEffect()
    {
        if (gunShootEffect != null)
        {
            this.gunShootEffect.Show();
        }

        // PlayerPrefs.GetInt returns 0 for a missing key, so the sound plays unless the key is set
        // to something else.
        if (PlayerPrefs.GetInt("audioMusic") == 0)
        {
            if (gunShootAudio != null)
            {
                this.selfAudioSource.clip = gunShootAudio;
                this.selfAudioSource.Play();
            }
        }

        UIInputControl.getInstance.EnemyShootBlood(m_selfTransform);

		Quaternion bulletObjAngle = new Quaternion(Random.Range(0.1f, -0.1f) + m_selfTransform.rotation.x, Random.Range(0.1f, -0.1f) + m_selfTransform.rotation.y, Random.Range(0.1f, -0.1f) + m_selfTransform.rotation.z, Random.Range(0.1f, -0.1f) + m_selfTransform.rotation.w);//仅发射角度偏移接近于0.1-0.1
		// The bullet prefab and its parent come from the Gun singleton, and the bullet starts at
		// the hand.
		GameObject bulletObj = Instantiate(Gun.getInstance.m_Bullet_wei, handTransform.position, bulletObjAngle) as GameObject;
		bulletObj.transform.parent = Gun.getInstance.m_BulletParent;
    }

    private void Shoot()
    {
        // Aiming runs first so the beam below uses this frame's offset.
        caculateLiner();
        ShootEffect();
    }

    // 计算射线.
    private void caculateLiner()
    {
        if (!m_isSnipe)
        {
            return;
        }

        // A zero or negative length would make the sweep fractions divide by zero or run
        // backwards, so aiming stops here instead.
        if (m_shootTime <= 0)
        {
            return;
        }

        if (t_upDown == -1)
        {
            t_upDown = m_shootTime * m_speedN;
        }

        // With m_shootTime 2, t_upDown is 1.6. At 0.8 s the offset is halfway from start to end.
        // At 1.8 s, k = 0.2 / (0.4 * 0.9) ≈ 0.56, and from about 1.96 s k is 1 and the offset sits
        // on m_randEndPoint.
        float time = Time.time - m_culBackTime;
        if (time <= t_upDown)
        {
            float k = time / t_upDown;
            if (k > 1)
            {
                k = 1f;
            }
            m_vector = Vector3.Lerp(m_randPoint, m_randPointEnd, k);
        }
        else
        {
            float k = (time - t_upDown) / ((m_shootTime - t_upDown) * 0.9f);
            if (k > 1)
            {
                k = 1f;
            }
            // Lerping from the current m_vector each frame closes in faster than a straight line
            // would.
            m_vector = Vector3.Lerp(m_vector, m_randEndPoint, k);
        }

        // The enemy turns toward a point 2 units in front of the target, shifted by the current
        // offset.
        m_selfTransform.LookAt(m_playerTransform.position + m_playerTransform.forward * 2 + m_vector);
    }

    private void ShootEffect()
    {
        // Only the SnipeEnemy type draws a beam, whatever m_isSnipe says. For any other type Shoot
        // changes nothing visible.
        if (m_enemy.m_enemyType != EnemyTypeEnum.SnipeEnemy)
        {
            return;
        }
        lRenderer.enabled = false;
        if (m_enemy.m_enemyType == EnemyTypeEnum.SnipeEnemy)
        {
            lRenderer.enabled = true;
        }
        // Scrolls this object's beam texture and noise texture along the beam so the beam appears
        // to flow.
        renderer.material.mainTextureOffset += new Vector2(Time.deltaTime * aniDir * scrollSpeed, 0f);
        renderer.material.SetTextureOffset("_NoiseTex", new Vector2(-Time.time * aniDir * scrollSpeed, 0f));

        // PingPong makes the width pulse once per 1/pulseSpeed seconds.
        float width = Mathf.PingPong(Time.time * pulseSpeed, 1f);
        width = Mathf.Max(minWidth, width) * maxWidth;
        lRenderer.SetWidth(width, width);
        lRenderer.SetPosition(0, handTransform.position);

        RaycastHit hit;

        // The direction runs from the hand to the aim point. The ray starts 2 units out along it
        // rather than at the hand itself.
        Vector3 tempVec = m_playerTransform.position + m_playerTransform.forward * 2f - handTransform.position + m_vector;
        Physics.Raycast(handTransform.position + tempVec.normalized * 2f, tempVec, out hit);
        // A hit ends the beam at the hit point, tiling the texture 0.1 per unit, so 30 units gives
        // a scale of 3. The marker's LookAt overrides the rotation set just before it.
        if (hit.transform)
        {
            lRenderer.SetPosition(1, hit.point);
            renderer.material.mainTextureScale = new Vector2(0.1f * hit.distance, renderer.material.mainTextureScale.y);
            renderer.material.SetTextureScale("_NoiseTex", new Vector2(0.1f * hit.distance * noiseSize, noiseSize));

            if (shootPoint)
            {
                shootPoint.renderer.enabled = true;
                shootPoint.transform.position = hit.point;
                shootPoint.transform.rotation = Quaternion.LookRotation(hit.normal, m_selfTransform.up);
                shootPoint.transform.LookAt(hit.transform);
            }
        }
        else
        {
            if (shootPoint)
            {
                shootPoint.renderer.enabled = false;
            }

            float farLength = 200;
            // With no hit, the endpoint is 200 times the direction past the hand, used as a far
            // point.
            lRenderer.SetPosition(1, handTransform.position + (m_playerTransform.position + Vector3.up - m_selfTransform.position - Vector3.up * 1.5f + m_vector) * farLength);
            // The far beam uses a fixed length of 200, giving a texture scale of 20.
            renderer.material.mainTextureScale = new Vector2(0.1f * farLength, renderer.material.mainTextureScale.y);
            renderer.material.SetTextureScale("_NoiseTex", new Vector2(0.1f * farLength * noiseSize, noiseSize));
        }

        // Timestamp read by Update's hide timer.
        backTime = Time.time;
    }

    /// <summary>
    /// Called from Update on an end request, and by EnemySet when the enemy dies. Clearing
    /// m_isbackTime makes the next shot time its sweep from a fresh start.
    /// </summary>
    public void stopSnipeEffect()
    {
        lRenderer.enabled = false;
        if (shootPoint)
        {
            shootPoint.renderer.enabled = false;
        }
        m_isShooting = false;
        m_isbackTime = false;
    }
}
