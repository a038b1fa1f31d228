/*
 * Builds and plays the kill task game-over screen. GameOverAnimationRun takes a result code and
 * sets the textures, visible widgets and labels for a win or a loss, reports the outcome to
 * PlayerData, and fills in a preview of the next kill award. It then calls initInfo, which records
 * base positions and sets every animated widget to its starting state, and starts the runAnimation
 * coroutine, which tweens them into place in timed steps. Two short follow-up tweens,
 * runAnimation_1 and runAnimation_2, are chained through AddOnFinished callbacks. Two flags stop
 * the screen from running more than once per component instance.
 */
using UnityEngine;
using System.Collections;

public class KillTaskGameOverControl : MonoBehaviour {

    // textures for animation
    public GameObject m_bg;
    public GameObject m_di;
    public GameObject m_write_left;
    public GameObject m_aidai;
    public GameObject m_san_gang_suc_1;
    public GameObject m_san_gang_suc_2;
    public GameObject m_tittle;
    public GameObject m_failLabelBg;
    
    // stars
    public GameObject m_right_star;
    public GameObject m_left_star;
    
    // button need '继续'
    public GameObject m_starts;
    public GameObject m_restart_button;
    public GameObject m_continue_button;
    // 枪
    public GameObject m_left_gun;
    public GameObject m_right_gun;
    public AudioClip m_SuccessfulAudio;
    public AudioClip m_FailAudio;
    
    // UI_Texture for animation
    public UITexture m_GameOverBg_Texture;
    public UITexture m_san_gang_1_Texture;
    public UITexture m_san_gang_2_Texture;
    public UITexture m_tittle_Texture;
    
    // texture swap
    public Texture m_GameOverBg_Sucessful;
    public Texture m_GameOverBg_Fail;
    public Texture m_san_gang_1_Sucessful;
    public Texture m_san_gang_1_Fail;
    public Texture m_san_gang_2_Sucessful;
    public Texture m_san_gang_2_Fail;
    public Texture m_tittle_Sucessful;
    public Texture m_tittle_Fail;
    public GameObject m_StartsObj;
    public GameObject m_aidaiObj;
    public GameObject m_hongStarObj1;
    public GameObject m_hongStarObj2;

    // 重新挑战
    public UIButton m_RestratBtn;
    
    
    // 杀敌数
    public UILabel m_getNum;
    public UILabel m_hasNum;
    public UILabel m_nextNum;
    public UILabel m_FailLabel;
    
    /// <summary>
    /// Reward slots. The switch in GameOverAnimationRun uses indices up to 6, so four goods need at
    /// least seven entries.
    /// </summary>
    public UITexture[] m_goodsTex;
    /// <summary>
    /// Indexed by an award's getMapType() minus one, so map type 1 selects entry 0.
    /// </summary>
    public Texture[] goodsTexture;
    public GameObject m_effect;
    public UITexture m_resetZi;
    // 奖励等级经验叠加
    public UILabel m_GoldLabel;
    public GameObject m_GoldTex;

    public UILabel m_getNum_2;
    public GameObject m_effect_2;

    // common interpolated values
    private Vector3 m_OneVec = Vector3.one;
    private Vector3 m_ZeroVec = Vector3.zero;

    // general animation values
    private bool isGameOverAnimationed = false;

    /// <summary>
    /// Base positions are captured in initInfo before the widgets are offset. runAnimation tweens
    /// the widgets back to these positions.
    /// </summary>
    private Vector3 m_restart_button_BasicPos;
    private Vector3 m_continue_button_BasicPos;
    private Vector3 m_write_left_BasicPos;
    /// <summary>
    /// These public positions are overwritten by initInfo, so values set in the inspector do not
    /// last once the animation starts.
    /// </summary>
    public Vector3 m_san_gang_suc_1_BasicPos;
    public Vector3 m_san_gang_suc_2_BasicPos;
    public Vector3 m_tittle_BasicPos;
    /// <summary>
    /// Guards runAnimation, so a second start of the coroutine does nothing.
    /// </summary>
    private bool isRunAnimationed = false;


    /*********************************************
     * GameOverAnimation
     * 游戏结束动画
     * result == 1  成功
     * result == 2  失败
     * 
     *********************************************/
    public void GameOverAnimationRun(int nResult) {
        // Only the first call has any effect, so mapSuc or mapFail is applied to PlayerData once.
        if (isGameOverAnimationed) {
            return;
        }
        isGameOverAnimationed = true;

        // Result 1 is a win and 2 is a loss. Any other value skips both branches but still fills
        // the award preview and runs the animation.
        if (nResult == 1) {
            // The clip plays only when the audioMusic preference is 0. PlayerPrefs.GetInt also
            // returns 0 when the key was never saved.
            if (PlayerPrefs.GetInt("audioMusic") == 0)
            {
                AudioSource.PlayClipAtPoint(m_SuccessfulAudio, transform.position, 0.5f);
            }
            //胜利显示星星
            m_hongStarObj1.SetActive(false);
            m_hongStarObj2.SetActive(false);

            // bg
            m_GameOverBg_Texture.mainTexture = m_GameOverBg_Sucessful;
            // 杀手
            m_san_gang_1_Texture.mainTexture = m_san_gang_1_Sucessful;
            // 男人
            m_san_gang_2_Texture.mainTexture = m_san_gang_2_Sucessful;
            // 胜利
            m_tittle_Texture.mainTexture = m_tittle_Sucessful;

            //赢了开启继续挑战按钮不开启在来一次按钮
            
            m_RestratBtn.enabled = false;
            // On a win the restart button is disabled and its sprite is tinted opaque black.
            m_RestratBtn.GetComponent<UISprite>().color = new Color(0,0,0,1);
            
            m_failLabelBg.SetActive(false);
            //粒子和金币数量

            m_effect.SetActive(true);
            m_resetZi.color = new Color(0.62f, 0.62f, 0.62f);
            // Records the outcome on PlayerData: 1 here and 2 in the loss branch.
            PlayerData.Instance.m_gameOverType = 1;
            
            // The gold reward view is used only when getLevelFinish() returns 0 and the started
            // level equals MapZhongjiChallenge. Otherwise the plain kill-count view with
            // m_effect_2 is shown.
            if (PlayerData.Instance.getLevelFinish() == 0 && PlayerData.Instance.getStartGameLevel()==PlayerData.Instance.MapZhongjiChallenge)//为终极挑战
            {
                m_effect_2.SetActive(false);
                m_getNum_2.gameObject.SetActive(false);
                m_getNum.gameObject.SetActive(true);
                m_effect.transform.parent.gameObject.SetActive(true);
                m_GoldTex.SetActive(true);
                m_GoldLabel.gameObject.SetActive(true);
                
                
                // m_killJob is indexed by MapZhongjiChallenge minus one, so a value of 3 reads
                // entry 2. That entry's coin amount becomes the gold label.
                m_GoldLabel.text = TSingleton<MapManage>.Instance.m_killJob[PlayerData.Instance.MapZhongjiChallenge-1].getCoin().ToString();
                m_getNum.text = GameDataControl.getInstance.KillNumber.ToString();
            }
            else
            {
                m_GoldTex.SetActive(false);
                m_GoldLabel.gameObject.SetActive(false);
                
                m_getNum.gameObject.SetActive(false);
                m_effect.transform.parent.gameObject.SetActive(false);
                m_effect_2.SetActive(true);
                m_getNum_2.gameObject.SetActive(true);
                m_getNum_2.text = GameDataControl.getInstance.KillNumber.ToString();
            }
            
            // The win is reported after the labels are set, passing the experience value from
            // MapSucExperces().
            PlayerData.Instance.mapSuc(0, PlayerData.Instance.MapSucExperces());
        } else if (nResult == 2) {
            if (PlayerPrefs.GetInt("audioMusic") == 0) {
                AudioSource.PlayClipAtPoint(m_FailAudio, transform.position, 0.5f);
            }
            // On a loss the stars, m_aidaiObj and both guns are hidden.
            m_StartsObj.SetActive(false);
            m_aidaiObj.SetActive(false);
            m_left_gun.SetActive(false);
            m_right_gun.SetActive(false);

            m_hongStarObj1.SetActive(true);
            m_hongStarObj2.SetActive(true);
            
            m_FailLabel.text = PlayerData.Instance.getMapInfo();

            // bg
            m_GameOverBg_Texture.mainTexture = m_GameOverBg_Fail;
            // 杀手
            m_san_gang_1_Texture.mainTexture = m_san_gang_1_Fail;
            // 男人
            m_san_gang_2_Texture.mainTexture = m_san_gang_2_Fail;
            // 失败
            m_tittle_Texture.mainTexture = m_tittle_Fail;
            
            //失败不显示该特效

            m_effect.SetActive(false);
            // The loss is reported with the experience value from MapFailExperces().
            PlayerData.Instance.mapFail(0, PlayerData.Instance.MapFailExperces());

            m_GoldTex.SetActive(false);
            m_GoldLabel.gameObject.SetActive(false);
            
            m_getNum.gameObject.SetActive(false);
            // Uses the same plain kill-count view as a win outside the challenge level.
            m_effect.transform.parent.gameObject.SetActive(false);
            m_effect_2.SetActive(true);
            m_getNum_2.gameObject.SetActive(true);

            PlayerData.Instance.m_gameOverType = 2;
            m_getNum_2.text = GameDataControl.getInstance.KillNumber.ToString();
        }

        
        // This part is shared by both results: it shows the total kill count and previews the next
        // kill award.
        m_hasNum.text = PlayerData.Instance.getKillTaskTotal().ToString();
        // Picks the first award id from 0 to 19 whose state is 0. For example, states 1, 1, 0 give
        // index 2. If no state is 0, selectIndex stays 0.
        int selectIndex = 0;
        for (int i = 0; i < 20; i++) {
            int zhuangtai = PlayerData.Instance.getKillAwardStateById(i);

            if (zhuangtai == 0) {
                selectIndex = i;
                break;
            }
        }

        KillTaskAwardStruct killAward = TSingleton<KillTaskAwardManage>.Instance.m_killAward[selectIndex];
        m_nextNum.text = killAward.getLimitNum().ToString();

        // All slots are hidden first, so only the ones chosen below are shown.
        for (int i = 0; i < m_goodsTex.Length; i++) {
            m_goodsTex[i].gameObject.SetActive(false);
        }

        // Goods are placed symmetrically around slot 3: one good uses slot 3, two use 2 and 4,
        // three use 1, 3 and 5, and four use 0, 2, 4 and 6. Any other count leaves every slot
        // hidden.
        switch (killAward.getGoodsNum()) {
            case 1:
                m_goodsTex[3].gameObject.SetActive(true);
                m_goodsTex[3].mainTexture = goodsTexture[killAward.m_award[0].getMapType() - 1];
                break;
            case 2:
                m_goodsTex[2].gameObject.SetActive(true);
                m_goodsTex[2].mainTexture = goodsTexture[killAward.m_award[0].getMapType() - 1];

                m_goodsTex[4].gameObject.SetActive(true);
                m_goodsTex[4].mainTexture = goodsTexture[killAward.m_award[1].getMapType() - 1];
                break;
            case 3:
                m_goodsTex[1].gameObject.SetActive(true);
                m_goodsTex[1].mainTexture = goodsTexture[killAward.m_award[0].getMapType() - 1];

                m_goodsTex[3].gameObject.SetActive(true);
                m_goodsTex[3].mainTexture = goodsTexture[killAward.m_award[1].getMapType() - 1];

                m_goodsTex[5].gameObject.SetActive(true);
                m_goodsTex[5].mainTexture = goodsTexture[killAward.m_award[2].getMapType() - 1];
                break;
            case 4:
                m_goodsTex[0].gameObject.SetActive(true);
                m_goodsTex[0].mainTexture = goodsTexture[killAward.m_award[0].getMapType() - 1];

                m_goodsTex[2].gameObject.SetActive(true);
                m_goodsTex[2].mainTexture = goodsTexture[killAward.m_award[1].getMapType() - 1];

                m_goodsTex[4].gameObject.SetActive(true);
                m_goodsTex[4].mainTexture = goodsTexture[killAward.m_award[2].getMapType() - 1];

                m_goodsTex[6].gameObject.SetActive(true);
                m_goodsTex[6].mainTexture = goodsTexture[killAward.m_award[3].getMapType() - 1];
                break;
        }
        // Must run before the coroutine, because it stores the base positions and hides the
        // widgets that runAnimation then reveals.
        initInfo();

        StartCoroutine(runAnimation());
    }

    /*********************************************
     * init Info
     * 初始化选项
     *********************************************/
    private void initInfo() {
        // zero basic pos
        TweenAlpha.Begin(m_bg, 0.0f, 0);
        // Zero-duration tweens set the starting state. The background starts transparent at 1.3
        // scale, is later tweened to 0.9, and then settles at 1.
        TweenScale.Begin(m_bg, 0.0f, m_OneVec * 1.3f);

        // 重新挑战, 继续闯关
        TweenAlpha.Begin(m_restart_button, 0.0f, 0);
        TweenAlpha.Begin(m_continue_button, 0.0f, 0);
        // Base positions are read before any offset is applied to the widgets.
        this.m_restart_button_BasicPos = this.m_restart_button.transform.localPosition;
        this.m_continue_button_BasicPos = this.m_continue_button.transform.localPosition;
        UITexture texture = this.m_continue_button.GetComponent<UITexture>();
        // Both buttons start raised by half the continue button's texture height and later slide
        // down. For example, a height of 80 lifts them by 40.
        Vector3 offset = new Vector3(0.0f, texture.height * 0.5f, 0);
        m_restart_button.transform.localPosition = this.m_restart_button_BasicPos + offset;
        m_continue_button.transform.localPosition = this.m_continue_button_BasicPos + offset;

        // ti di
        TweenAlpha.Begin(m_di, 0, 0);

        // write left
        TweenAlpha.Begin(m_write_left, 0.0f, 0);
        m_write_left_BasicPos = m_write_left.transform.localPosition;
        texture = m_write_left.GetComponent<UITexture>();
        // offset is reset from m_ZeroVec each time. Vector3 is a value type, so changing offset.x
        // leaves m_ZeroVec at zero.
        offset = this.m_ZeroVec;
        offset.x = -texture.width;
        TweenPosition.Begin(this.m_write_left, 0.0f, m_write_left_BasicPos + offset);

        // ai dai
        TweenAlpha.Begin(this.m_aidai, 0.0f, 0);

        // san gang
        TweenAlpha.Begin(this.m_san_gang_suc_1, 0.0f, 0);
        TweenAlpha.Begin(this.m_san_gang_suc_2, 0.0f, 0);
        this.m_san_gang_suc_1_BasicPos = m_san_gang_suc_1.transform.localPosition;
        this.m_san_gang_suc_2_BasicPos = m_san_gang_suc_2.transform.localPosition;
        texture = this.m_san_gang_suc_1.GetComponent<UITexture>();
        offset = this.m_ZeroVec;
        // suc_1 starts one texture width to the left and suc_2 one width to the right. Both
        // offsets use suc_1's width.
        offset.x = -texture.width;
        TweenPosition.Begin(this.m_san_gang_suc_1, 0.0f, this.m_san_gang_suc_1_BasicPos + offset);
        offset.x = texture.width;
        TweenPosition.Begin(m_san_gang_suc_2, 0.0f, this.m_san_gang_suc_2_BasicPos + offset);

        // tittle
        TweenAlpha.Begin(this.m_tittle, 0.0f, 0);
        this.m_tittle_BasicPos = m_tittle.transform.localPosition;
        texture = m_tittle.GetComponent<UITexture>();
        offset = this.m_ZeroVec;
        // The title starts half its texture height above its base position.
        offset.y = texture.height * 0.5f;
        TweenPosition.Begin(this.m_tittle, 0.0f, this.m_tittle_BasicPos + offset);

        // star
        TweenAlpha.Begin(this.m_starts, 0.0f, 0);
        // The stars start transparent at 1.5 scale and shrink to 1 in the third step.
        TweenScale.Begin(this.m_starts, 0.0f, m_OneVec * 1.5f);//当次分数

        // gun
        TweenAlpha.Begin(m_left_gun, 0.0f, 0); 
        TweenAlpha.Begin(m_right_gun, 0.0f, 0); 
        TweenScale.Begin(m_left_gun, 0.0f, m_OneVec * 0.5f); 
        TweenScale.Begin(m_right_gun, 0.0f, m_OneVec * 0.5f); 
        // The guns start at half scale, rotated 35 degrees in opposite directions.
        TweenRotation.Begin(m_left_gun, 0.0f, Quaternion.Euler(0,0,35.0f));
        TweenRotation.Begin(m_right_gun, 0.0f, Quaternion.Euler(0, 0, -35.0f));
    }

    /*********************************************
     * runAnimation 开始执行动画
     * 
     * **********************************************/
    IEnumerator runAnimation() {
        if (!isRunAnimationed) {
            isRunAnimationed = true;
            // Durations are written as milliseconds times 0.001, so 150.0f * 0.001f is 0.15
            // seconds.
            yield return new WaitForSeconds(0.1f);
            TweenAlpha.Begin(m_bg, 150.0f * 0.001f, 1.0f);
            // The background overshoots to 0.9 scale. When that tween finishes, runAnimation_1
            // brings it back to 1.
            TweenScale.Begin(m_bg, 150.0f * 0.001f, m_OneVec * 0.9f).AddOnFinished(runAnimation_1);

            //2
            yield return new WaitForSeconds(150.0f * 0.001f);
            // The second step starts 0.15 s after the background: the buttons fade in and slide
            // down to their base positions.
            TweenAlpha.Begin(m_restart_button, 300.0f * 0.001f, 1.0f);
            TweenAlpha.Begin(m_continue_button, 300.0f * 0.001f, 1.0f);
            TweenPosition.Begin(m_restart_button, 300.0f * 0.001f, this.m_restart_button_BasicPos);
            TweenPosition.Begin(m_continue_button, 300.0f * 0.001f, this.m_continue_button_BasicPos);
            TweenAlpha.Begin(m_di, 30.0f * 0.001f, 1.0f);
            TweenAlpha.Begin(m_write_left, 150.0f * 0.001f, 1.0f);
            TweenPosition.Begin(m_write_left, 200.0f * 0.001f, m_write_left_BasicPos);

            TweenAlpha.Begin(m_aidai, 100.0f * 0.001f, 1.0f);
            TweenAlpha.Begin(m_san_gang_suc_1, 100.0f * 0.001f, 1.0f);
            UITexture tempUi = this.m_san_gang_suc_1.GetComponent<UITexture>();
            // suc_1 moves 10 percent of its width past its base and suc_2 the same distance the
            // other way. For example, a width of 200 gives 20. Only suc_1's tween carries the
            // runAnimation_2 callback.
            TweenPosition.Begin(m_san_gang_suc_1, 200.0f * 0.001f, this.m_san_gang_suc_1_BasicPos + new Vector3((float)tempUi.width * 0.1f, 0.0f, 0.0f))
                .AddOnFinished(runAnimation_2);
            TweenAlpha.Begin(m_san_gang_suc_2, 100.0f * 0.001f, 1.0f);
            TweenPosition.Begin(m_san_gang_suc_2, 200.0f * 0.001f, this.m_san_gang_suc_2_BasicPos + new Vector3((float)-tempUi.width * 0.1f, 0.0f, 0.0f));
            TweenAlpha.Begin(this.m_tittle, 200.0f * 0.001f, 1.0f);
            TweenPosition.Begin(m_tittle, 200.0f * 0.001f, this.m_tittle_BasicPos);

            //3
            yield return new WaitForSeconds(400.0f * 0.001f);
            // The third step begins 0.65 s after the coroutine starts: 0.1 s plus 0.15 s plus 0.4
            // s.
            TweenAlpha.Begin(m_starts, 300.0f * 0.001f, 1.0f);//当次分数
            TweenScale.Begin(m_starts, 300.0f * 0.001f, m_OneVec);
            //枪
            TweenAlpha.Begin(m_left_gun, 0.0f, 1.0f);
            TweenAlpha.Begin(m_right_gun, 0.0f, 1.0f);
            TweenScale.Begin(m_left_gun, 300.0f * 0.001f, m_OneVec);
            TweenScale.Begin(m_right_gun, 300.0f * 0.001f, m_OneVec);
            TweenRotation.Begin(m_left_gun, 300.0f * 0.001f, Quaternion.Euler(0, 0, 0.01f));
            TweenRotation.Begin(m_right_gun, 300.0f * 0.001f, Quaternion.Euler(0, 0, -0.01f));
        }
    }

    // 游戏结束
    private void runAnimation_1() {
        // Runs when the background's first scale tween ends and settles it at scale 1 in 0.05 s.
        TweenScale.Begin(this.m_bg, 50.0f * 0.001f, this.m_OneVec);
    }

    // 游戏结束2
    private void runAnimation_2() {
        // Runs when suc_1's overshoot tween ends and returns both widgets to their base positions
        // in 0.05 s.
        TweenPosition.Begin(this.m_san_gang_suc_1, 50.0f * 0.001f, this.m_san_gang_suc_1_BasicPos);
        TweenPosition.Begin(this.m_san_gang_suc_2, 50.0f * 0.001f, this.m_san_gang_suc_2_BasicPos);
    }
}
