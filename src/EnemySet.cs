/*
 * Dresses an enemy to match the Enemy component on the same object. setEquip reads its type, level
 * and armour fields, then swaps body textures, shaders, animator controllers and which accessory
 * objects are active, and for one type adds an EnemyBomb component. The texture each branch
 * settles on is kept in EnemyTexture, which setSnooper later puts either on a shared see-through
 * material or on the self-illuminated base material. setEquip must run before setSnooper, DeadDel
 * or BulletCameraRun, because it fills m_Enemy, the animator reference, EnemyBasicMaterial and,
 * for heavy gunners, m_HeavyGun. DeadDel and BulletCameraRun use that state to stop type-specific
 * effects, and DeadDel also restores the base material.
 */
using UnityEngine;

/// <summary>
/// 敌人外形设置.
/// </summary>
public class EnemySet : MonoBehaviour
{
    public GameObject m_enemyArmoredHeadObj;            //钢盔.
    public GameObject m_enemyHatHeadObj;                //帽子.
    public GameObject m_enemyCapHeadObj;                //冲锋帽.
    public GameObject m_enemyArmoredFaceObj;            //面罩.
    public GameObject m_enemyDogrobberObj;              //牛仔帽.
    public GameObject m_enemyTechnologyObj;             //技师.
    public GameObject m_enemyGunObj;                    //手枪.
    public GameObject m_enemySnipGunObj;                //步枪.
    public GameObject m_enemyBombGunObj;                //榴弹枪.

    /// <summary>
    /// Only the normal-enemy branch writes to this material. It is changed as an asset rather than
    /// through a renderer, so every renderer sharing it shows the new texture.
    /// </summary>
    public Material m_EnemyMaterial;
    /// <summary>
    /// Its renderer's material is rewritten by every dressing branch, by KillTaskSet and by
    /// setSnooper.
    /// </summary>
    public GameObject m_BodyObj;
    public GameObject m_BombWith;           //自爆手

    public GameObject m_Bomb_Effect;        //自爆效果
    public AudioClip m_Bomb_audio;          //自爆声音

    public GameObject m_Gun_Dao;            //刀

    /// <summary>
    /// Switched off for bomb and heavy enemies, which have no close attack.
    /// </summary>
    public BoxCollider m_HandBox;
    //重机枪.
    private EnemyHeavyGun m_HeavyGun;
    /// <summary>
    /// Built once, on the first setEquip, from whatever texture the body had then.
    /// setSnooper(false) puts it back on the body.
    /// </summary>
    private Material EnemyBasicMaterial = null;
    /// <summary>
    /// Created on the first see-through request and reused after that.
    /// </summary>
    private Material m_snooperMaterial = null;
    /// <summary>
    /// The last texture chosen for the body. setSnooper copies it onto whichever material it
    /// installs, so the look survives switching see-through on and off.
    /// </summary>
    private Texture EnemyTexture;
    public Texture m_NomalEnemyTextrue;
    public Texture m_BombEnemyTextrue;
    public Texture m_BombwithEnemyTextrue;
    public Texture m_DoctorEnemyTextrue;
    public Texture m_HeavyEnemyTextrue;
    public Texture m_TechnologyEnemyTextrue;
    public Texture m_SnipeEnemyTextrue;
    public Texture m_SnipeEnemyTextrue2;
    public Texture m_SnipeEnemyTextrue3;
    public Texture m_AllHeavyEnemyTextrue;
    public Texture m_BossLiuTexture;

    private Animator m_selfAnimatior;
    public RuntimeAnimatorController m_NomalEnemyController;
    public RuntimeAnimatorController m_BombEnemyController;
    public RuntimeAnimatorController m_BombwithEnemyController;
    public RuntimeAnimatorController m_DoctorEnemyController;
    public RuntimeAnimatorController m_HeavyEnemyController;
    public RuntimeAnimatorController m_TechnologyEnemyController;
    public RuntimeAnimatorController m_SnipeEnemyController;

    /// <summary>
    /// Filled by setEquip. DeadDel and BulletCameraRun do nothing while it is null.
    /// </summary>
    private Enemy m_Enemy;//当前角色
    //初始话角色
    public void setEquip()
    {
        // Both lookups run on every call. A missing Animator would only fail in the branches that
        // set a controller.
        m_selfAnimatior = GetComponent<Animator>();
        m_Enemy = transform.GetComponent<Enemy>();
        // An object without an Enemy component is left exactly as it is.
        if (m_Enemy != null)
        {
            // The null check keeps the base material from being rebuilt on later calls.
            if (EnemyBasicMaterial == null)
            {
                EnemyTexture = m_BodyObj.renderer.material.mainTexture;
                EnemyBasicMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                EnemyBasicMaterial.mainTexture = EnemyTexture;
            }

            // Zombie, JunGuan and Person return from inside the switch. That skips the armour,
            // mask, see-through and KillTaskSet steps below.
            switch (m_Enemy.m_enemyType)
            {
                case EnemyTypeEnum.NormalEnemy:
                    // A nonzero m_KillMapEnemyArmored leaves the look to KillTaskSet at the end of
                    // setEquip.
                    if (m_Enemy.m_KillMapEnemyArmored == 0)
                    {
                        m_EnemyMaterial.SetTexture("_MainTex", m_NomalEnemyTextrue);
                        m_selfAnimatior.runtimeAnimatorController = m_NomalEnemyController;
                    }
                    break;

                case EnemyTypeEnum.SnipeEnemy:
                    m_enemyGunObj.SetActive(false);
                    m_enemySnipGunObj.SetActive(true);
                    m_enemyHatHeadObj.SetActive(false);
                    m_enemyCapHeadObj.SetActive(true);
                    // The new material only lends its shader. The renderer keeps its own material
                    // instance, and only that instance's shader and texture change.
                    Material snipeBodyMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));

                    m_BodyObj.renderer.material.shader = snipeBodyMaterial.shader;

                    Material snipeCapMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                    m_enemyCapHeadObj.renderer.material.shader = snipeCapMaterial.shader;
                    // A level other than 1, 2 or 3 keeps the body's current texture and leaves
                    // EnemyTexture as it was.
                    int level = m_Enemy.m_enemyLevel;
                    if (level == 1)
                    {
                        m_BodyObj.renderer.material.mainTexture = m_SnipeEnemyTextrue;
                        m_enemyCapHeadObj.renderer.material.mainTexture = m_SnipeEnemyTextrue;

                        EnemyTexture = m_SnipeEnemyTextrue;
                    }
                    else if (level == 2)
                    {
                        m_BodyObj.renderer.material.mainTexture = m_SnipeEnemyTextrue2;
                        m_enemyCapHeadObj.renderer.material.mainTexture = m_SnipeEnemyTextrue2;

                        EnemyTexture = m_SnipeEnemyTextrue2;
                    }
                    else if (level == 3)
                    {
                        m_BodyObj.renderer.material.mainTexture = m_SnipeEnemyTextrue3;
                        m_enemyCapHeadObj.renderer.material.mainTexture = m_SnipeEnemyTextrue3;

                        EnemyTexture = m_SnipeEnemyTextrue3;
                    }

                    m_selfAnimatior.runtimeAnimatorController = m_SnipeEnemyController;
                    break;

                // Shows the technician accessory and gives the body the technician texture and
                // controller.
                case EnemyTypeEnum.TechnologyEnemy:  //技师动物	
                    Material technologyMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                    technologyMaterial.SetTexture("_MainTex", m_TechnologyEnemyTextrue);
                    m_enemyTechnologyObj.SetActive(true);
                    m_BodyObj.renderer.material.shader = technologyMaterial.shader;
                    m_BodyObj.renderer.material.mainTexture = m_TechnologyEnemyTextrue;
                    m_selfAnimatior.runtimeAnimatorController = m_TechnologyEnemyController;
                    EnemyTexture = m_TechnologyEnemyTextrue;
                    break;

                case EnemyTypeEnum.MedicEnemy:       //医生动物
                    Material medicMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                    m_BodyObj.renderer.material.shader = medicMaterial.shader;
                    m_enemyHatHeadObj.renderer.material.shader = medicMaterial.shader;
                    m_BodyObj.renderer.material.mainTexture = m_DoctorEnemyTextrue;
                    m_enemyHatHeadObj.renderer.material.mainTexture = m_DoctorEnemyTextrue;
                    m_selfAnimatior.runtimeAnimatorController = m_DoctorEnemyController;

                    EnemyTexture = m_DoctorEnemyTextrue;
                    break;

                case EnemyTypeEnum.ZombieEnemy:      //僵尸动物
                    return;

                case EnemyTypeEnum.JunGuan:
                    // Only the boss variant changes its look. Both variants return early, so the
                    // animator controller is left unchanged here.
                    if (m_Enemy.m_isBossLevel_Liu)  // 刘将军
                    {
                        m_enemyHatHeadObj.SetActive(false);
                        m_BodyObj.renderer.material.mainTexture = m_BossLiuTexture;
                        EnemyTexture = m_BossLiuTexture;
                        m_Gun_Dao.SetActive(false);
                    }
                    return;

                // Bomb enemies get their texture on both body and hat. The launcher replaces the
                // pistol only when a launcher object is assigned.
                case EnemyTypeEnum.BombEnemy:        //自爆动物
                    Material bombEnemyMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                    m_BodyObj.renderer.material.shader = bombEnemyMaterial.shader;
                    m_BodyObj.renderer.material.mainTexture = m_BombEnemyTextrue;
                    m_selfAnimatior.runtimeAnimatorController = m_BombEnemyController;
                    m_enemyHatHeadObj.renderer.material.mainTexture = m_BombEnemyTextrue;
                    EnemyTexture = m_BombEnemyTextrue;
                    // 不能v近身攻击
                    m_HandBox.enabled = false;
                    if (m_enemyBombGunObj != null)
                    {
                        m_enemyGunObj.SetActive(false);
                        m_enemyBombGunObj.SetActive(true);
                    }
                    break;

                case EnemyTypeEnum.Person:       //制制人
                    return;

                // Shows the carried bomb and adds an EnemyBomb component on every call. The
                // component is given this object's bomb effect and sound along with the shown
                // distance and effect time.
                case EnemyTypeEnum.BombWithEnemy:
                    Material bombWithMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                    m_BodyObj.renderer.material.shader = bombWithMaterial.shader;
                    m_BodyObj.renderer.material.mainTexture = m_BombwithEnemyTextrue;
                    EnemyTexture = m_BombwithEnemyTextrue;
                    m_BombWith.SetActive(true);
                    m_selfAnimatior.runtimeAnimatorController = m_BombwithEnemyController;

                    EnemyBomb enemyBomb = this.gameObject.AddComponent<EnemyBomb>();
                    enemyBomb.m_deathType = EnumDeath.EnemyWithBombDeath;
                    enemyBomb.m_distance = 5f;
                    enemyBomb.m_effect = m_Bomb_Effect;
                    enemyBomb.m_effectTime = 2f;
                    enemyBomb.m_audioClip = m_Bomb_audio;
                    break;

                // Hides the pistol. It also takes the heavy-gun part from the Enemy's
                // m_woundedTransform, which DeadDel and BulletCameraRun later stop.
                case EnemyTypeEnum.HeavyEnemy:      //重机枪
                    m_enemyGunObj.SetActive(false);
                    Material heavyMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                    m_BodyObj.renderer.material.shader = heavyMaterial.shader;
                    m_BodyObj.renderer.material.mainTexture = m_HeavyEnemyTextrue;
                    m_selfAnimatior.runtimeAnimatorController = m_HeavyEnemyController;
                    EnemyTexture = m_HeavyEnemyTextrue;
                    // 不能v近身攻击
                    m_HandBox.enabled = false;
                    m_HeavyGun = GetComponent<Enemy>().m_woundedTransform.GetComponent<EnemyHeavyGun>();   //重机枪旋转部位
                    break;

                case EnemyTypeEnum.DogrobberEnemy:  //牛仔动物
                    Material dogrobberMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                    m_BodyObj.renderer.material.shader = dogrobberMaterial.shader;
                    m_BodyObj.renderer.material.mainTexture = m_NomalEnemyTextrue;
                    EnemyTexture = m_NomalEnemyTextrue;
                    m_enemyDogrobberObj.SetActive(true);
                    m_selfAnimatior.runtimeAnimatorController = m_NomalEnemyController;
                    break;
            }
            // This step runs after the type switch, so it can undo hat and cap choices made there.
            // For example, a sniper with an armoured head shows the helmet and hides the hat,
            // while its cap stays active.
            if (m_Enemy.m_enemyArmoredHead)
            {     // 钢盔动物
                m_enemyArmoredHeadObj.SetActive(true);			//有钢盔
                if (m_enemyHatHeadObj != null)
                    m_enemyHatHeadObj.SetActive(false);
            }
            else
            {
                // A value of 2 swaps hat for cap. Otherwise only level 1 forces the hat on and the
                // cap off, so a level-1 sniper without a helmet ends up with the hat instead of
                // the cap its branch chose.
                if (m_Enemy.m_enemyArmoredHat == 2)
                {		// 小帽子动物				
                    if (m_enemyHatHeadObj != null)
                        m_enemyHatHeadObj.SetActive(false);
                    if (m_enemyCapHeadObj != null)
                        m_enemyCapHeadObj.SetActive(true);
                }
                else
                {
                    if (m_Enemy.m_enemyLevel == 1)
                    {
                        if (m_enemyCapHeadObj != null)
                            m_enemyCapHeadObj.SetActive(false);
                        if (m_enemyHatHeadObj != null)
                            m_enemyHatHeadObj.SetActive(true);
                    }
                }
            }

            // This step only ever switches the mask on; it never hides it.
            if (m_Enemy.m_enemyArmoredFace)
            { // 	面具敌人
                if (m_enemyArmoredFaceObj != null)
                    m_enemyArmoredFaceObj.SetActive(true);			//有面罩
            }

            //敌人的类型设置出来以后,如果玩家是防御探测者,则把敌人设置成透视纹理
            setSnooper(Player.getInstance.isSnooper);

            // Runs last, so for any nonzero value its texture and accessories override the type
            // branch, and it resets the controller to the normal one.
            KillTaskSet(m_Enemy.m_KillMapEnemyArmored);
        }
    }
    //设置是否探测开启
    public void setSnooper(bool isSnooper)
    {
        // The see-through material gets EnemyTexture, a white front colour and a rear colour of
        // (1, 67/255 ≈ 0.263, 0, 1).
        if (isSnooper)
        {
            Color snooperFrontColor = new Color(1f, 1f, 1f, 1f);
            Color snooperBackColor = new Color(1f, 67f / 255f, 0f, 1f);
            // The shader is looked up by name on every call, even when the cached material already
            // exists.
            Shader shader = Shader.Find("erpaoshou/snooper_person");
            // Replaces the whole body material, so any shader or texture set earlier stays only in
            // EnemyTexture. One see-through material is made per enemy and reused.
            if (m_snooperMaterial == null)
            {
                m_snooperMaterial = new Material(shader);
            }
            Material material = m_snooperMaterial;
            material.SetTexture("_MainTex", EnemyTexture);
            material.SetColor("_Color", snooperFrontColor);
            material.SetColor("_Color2", snooperBackColor);
            m_BodyObj.renderer.material = material;
        }
        else
        {
            // Turning see-through off relies on setEquip having built EnemyBasicMaterial.
            // EnemyTexture is reapplied so the type's texture comes back.
            m_BodyObj.renderer.material = EnemyBasicMaterial;
            m_BodyObj.renderer.material.mainTexture = EnemyTexture;
        }
    }

    /// <summary>
    /// Maps 1 to the technician look, 2 to the normal texture with the cowboy hat, 3 to the heavy
    /// texture, and 4 to the sniper cap with the level-2 sniper texture.
    /// </summary>
    private void KillTaskSet(int nKillMapEnemyArmored)
    {
        // Zero keeps every choice setEquip already made, including the animator controller.
        if (nKillMapEnemyArmored == 0)
        {
            return;
        }
        // A nonzero value outside 1 to 4 matches no case but still reaches the controller reset
        // below.
        switch (nKillMapEnemyArmored)
        {
            case 1:
                Material technologyMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                technologyMaterial.SetTexture("_MainTex", m_TechnologyEnemyTextrue);
                m_enemyTechnologyObj.SetActive(true);
                m_BodyObj.renderer.material.shader = technologyMaterial.shader;
                m_BodyObj.renderer.material.mainTexture = m_TechnologyEnemyTextrue;
                EnemyTexture = m_TechnologyEnemyTextrue;
                break;
            case 2:
                Material dogrobberMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                m_BodyObj.renderer.material.shader = dogrobberMaterial.shader;
                m_BodyObj.renderer.material.mainTexture = m_NomalEnemyTextrue;
                EnemyTexture = m_NomalEnemyTextrue;
                m_enemyDogrobberObj.SetActive(true);
                break;
            case 3:
                //重甲.
                Material heavyMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                m_BodyObj.renderer.material.shader = heavyMaterial.shader;
                m_BodyObj.renderer.material.mainTexture = m_HeavyEnemyTextrue;
                EnemyTexture = m_HeavyEnemyTextrue;
                break;
            case 4:
                m_enemyHatHeadObj.SetActive(false);
                m_enemyCapHeadObj.SetActive(true);
                Material snipeBodyMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                m_BodyObj.renderer.material.shader = snipeBodyMaterial.shader;
                Material snipeCapMaterial = new Material(Shader.Find("Self-Illumin/Diffuse"));
                m_enemyCapHeadObj.renderer.material.shader = snipeCapMaterial.shader;
                m_BodyObj.renderer.material.mainTexture = m_SnipeEnemyTextrue2;
                m_enemyCapHeadObj.renderer.material.mainTexture = m_SnipeEnemyTextrue2;
                EnemyTexture = m_SnipeEnemyTextrue2;
                break;
        }
        // Every nonzero value ends on the normal controller, even when a type branch had chosen
        // another.
        m_selfAnimatior.runtimeAnimatorController = m_NomalEnemyController;
    }


    /// <summary>
    /// Called without a prior setEquip, m_Enemy is null and nothing happens.
    /// </summary>
    public void DeadDel()
    {
        if (m_Enemy)
        {
            switch (m_Enemy.m_enemyType)
            {
                case EnemyTypeEnum.NormalEnemy:
                    break;

                case EnemyTypeEnum.SnipeEnemy:
                    // Snipers have their beam and hit marker hidden through EnemyShoot.
                    EnemyShoot enemyShoots = (EnemyShoot)m_Enemy.transform.GetComponent<EnemyShoot>();
                    if (enemyShoots != null)
                    {
                        enemyShoots.stopSnipeEffect();
                    }
                    break;

                case EnemyTypeEnum.TechnologyEnemy:
                    break;

                case EnemyTypeEnum.MedicEnemy:
                    break;

                case EnemyTypeEnum.ZombieEnemy:
                    break;

                case EnemyTypeEnum.JunGuan:
                    break;

                case EnemyTypeEnum.BombEnemy:
                    break;

                case EnemyTypeEnum.Person:
                    break;

                case EnemyTypeEnum.BombWithEnemy:
                    // The carried bomb object is hidden only if it is currently active.
                    if (m_BombWith != null)
                    {
                        if (m_BombWith.activeSelf)
                            m_BombWith.SetActive(false);
                    }
                    break;

                case EnemyTypeEnum.HeavyEnemy:
                    // The heavy gun is found only by setEquip's heavy branch, so it stays null for
                    // other types.
                    if (m_HeavyGun != null)
                    {
                        m_HeavyGun.shootStop();
                    }
                    break;

                case EnemyTypeEnum.DogrobberEnemy:
                    break;
            }
            // Every enemy with an Enemy component goes back to the base material, dropping any
            // see-through material.
            setSnooper(false);
        }
    }

    // s设置重机枪声音组件
    public void BulletCameraRun()
    {
        // Unlike DeadDel, this stops only sniper beams and heavy-gun sound. It leaves the material
        // and the carried bomb as they are.
        if (m_Enemy)
        {
            switch (m_Enemy.m_enemyType)
            {
                case EnemyTypeEnum.NormalEnemy:
                    break;

                case EnemyTypeEnum.SnipeEnemy:
                    EnemyShoot enemyShoot = (EnemyShoot)m_Enemy.transform.GetComponent<EnemyShoot>();
                    if (enemyShoot != null)
                    {
                        enemyShoot.stopSnipeEffect();
                    }
                    break;

                case EnemyTypeEnum.TechnologyEnemy:
                    break;

                case EnemyTypeEnum.MedicEnemy:
                    break;

                case EnemyTypeEnum.ZombieEnemy:
                    break;

                case EnemyTypeEnum.JunGuan:
                    break;

                case EnemyTypeEnum.BombEnemy:
                    break;

                case EnemyTypeEnum.Person:
                    break;

                case EnemyTypeEnum.BombWithEnemy:
                    break;

                case EnemyTypeEnum.HeavyEnemy:
                    if (m_HeavyGun != null)
                    {
                        m_HeavyGun.stopMusic();
                    }
                    break;

                case EnemyTypeEnum.DogrobberEnemy:
                    break;
            }
        }
    }
}
