/*
 * Builds and plays the end-of-level results panel. GameOverAnimationRun picks the success or
 * failure art and sound, computes the coin reward from GameDataControl kill counts, reports it to
 * PlayerData, then calls initInfo and starts the runAnimation coroutine. initInfo records each
 * widget's layout position and snaps it to a hidden, offset or scaled start state. runAnimation
 * tweens the widgets back to those positions in timed waves, and two finish callbacks add small
 * settle steps. Flags guard the entry point and the coroutine so each does its work at most once
 * per component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameOverControl : MonoBehaviour 
{
	public GameObject m_bg;
	public GameObject m_di;
	public GameObject m_write_left;
	public GameObject m_double_jiangli;
	public GameObject m_baotou_jiangli;
	public GameObject m_renwu_jiangli;
	public GameObject m_aidai;
	public GameObject m_san_gang_suc_1;
	public GameObject m_san_gang_suc_2;
	public GameObject m_tittle;
	public GameObject m_failLabelBg;

	public GameObject m_right_star;
	public GameObject m_left_star;
	public GameObject m_starts;

	public GameObject    m_money;
	public GameObject    m_numbers;
	
	public GameObject m_restart_button;
	public GameObject m_continue_button;
	public GameObject m_left_gun;
	public GameObject m_right_gun;
	
	
	// 音效
	public AudioClip m_SuccessfulAudio;		// 通关
	public AudioClip m_FailAudio;			// 失败
	public UITexture m_GameOverBg_Texture;
	public UITexture m_san_gang_1_Texture;
	public UITexture m_san_gang_2_Texture;
	public UITexture m_tittle_Texture;

	public Texture m_GameOverBg_Sucessful;
	public Texture m_GameOverBg_Fail;
	public Texture m_san_gang_1_Sucessful;
	public Texture m_san_gang_1_Fail;
	public Texture m_san_gang_2_Sucessful;
	public Texture m_san_gang_2_Fail;
	public Texture m_tittle_Sucessful;
	public Texture m_tittle_Fail;

	public GameObject m_aidaiObj;
	public GameObject m_hongStarObj1;
	public GameObject m_hongStarObj2;

	public GameObject    m_failLabel;
	
	/// <summary>
	/// Their m_number values are filled in GameOverAnimationRun, and their m_hasScore flags are
	/// raised one by one in runAnimation.
	/// </summary>
	public ScoreNumber m_renwuLabel;
	public ScoreNumber m_baotouLabel;
	public ScoreNumber m_shuangshaLabel;

	public UILabel m_moneyLabel;
	public UILabel m_FailLabel;
	public UITexture m_resetZi; //重 新闯 关word
	public UIButton 		m_RestratBtn;//重 新闯 关 button

	// 记录是否已执行 游戏结束动画
	private bool isGameOverAnimationed = false;
	// 记录 再 玩 一次 按钮位置
	private Vector3 m_restart_button_BasicPos;
	// 记录 下 一 关 按钮位置
	private Vector3 m_continue_button_BasicPos;
	// 记录 67 位置
	private Vector3 m_write_left_BasicPos;
	// 记录 furugiqiong 位置
	private Vector3 m_double_jiangli_BasicPos;
	// 记录 baotou 位置
	private Vector3 m_baotou_jiangli_BasicPos;
	// 记录 renwubaoshuliang 位置
	private Vector3 m_renwu_jiangli_BasicPos;
	// 记录 +15 位置
	private Vector3 m_money_BasicPos;
	// 记录 number 位置
	private Vector3 m_numbers_BasicPos;
	// 记录 san_gang 1 位置
	public Vector3 m_san_gang_suc_1_BasicPos;
	// 记录 san_gang 2 位置
	public Vector3 m_san_gang_suc_2_BasicPos;
	// 记录 tittle 位置
	public Vector3 m_tittle_BasicPos;
	
	// 单位向量
	private Vector3 m_OneVec = Vector3.one;
	// 零向量
	private Vector3 m_ZeroVec = Vector3.zero;

	private bool isRunAnimationed;


	/// <summary>
	/// 游戏结束动画
	/// </summary>
	/// <param name="nResult">1：通关成功，2：通关失败，</param>
	public void GameOverAnimationRun(int nResult)
	{
		// Only the first call does anything, so the reward is paid and the animation started at
		// most once.
		if (isGameOverAnimationed)
			return;

		isGameOverAnimationed = true;
		
		// Base money for the level. It stays 0 when nResult is neither 1 nor 2; in that case no
		// texture or result is set, but the panel still animates.
		int tmpJIjin = 0;
		
		if(nResult == 1)
		{
			// 音效
			if (PlayerPrefs.GetInt ("audioMusic") == 0) {
				// The clip plays only when the stored audioMusic setting is 0, at half volume at
				// this object's position.
				AudioSource.PlayClipAtPoint (m_SuccessfulAudio, transform.position, 0.5f);
		
			}
			m_FailLabel.text = string.Empty;
			m_hongStarObj1.SetActive(false);
			m_hongStarObj2.SetActive(false);
			m_failLabelBg.SetActive(false);
			m_GameOverBg_Texture.mainTexture = m_GameOverBg_Sucessful;
			m_san_gang_1_Texture.mainTexture = m_san_gang_1_Sucessful;
			m_san_gang_2_Texture.mainTexture = m_san_gang_2_Sucessful;
			m_tittle_Texture.mainTexture = m_tittle_Sucessful;
			tmpJIjin = PlayerData.Instance.MapSucBaseMoney();
			// On success the restart button stops taking input, its sprite is tinted black and its
			// label texture is greyed.
			m_RestratBtn.enabled = false;
			m_RestratBtn.GetComponent<UISprite>().color = new Color(0,0,0,1);
			m_failLabel.SetActive(false);
			m_resetZi.color = new Color(0.62f, 0.62f, 0.62f);
			
			PlayerData.Instance.m_gameOverType = 1;
		}
		else if (nResult == 2)
		{
			// 音效
			if (PlayerPrefs.GetInt ("audioMusic") == 0) {
				AudioSource.PlayClipAtPoint (m_FailAudio, transform.position, 0.5f);
			}
			// On failure the star group, ribbon object and both gun pictures are hidden and the
			// red stars shown, while the fail label takes PlayerData's map info.
			m_starts.SetActive(false);
			m_aidaiObj.SetActive(false);
			m_left_gun.SetActive(false);
			m_right_gun.SetActive(false);
			
			m_hongStarObj1.SetActive(true);
			m_hongStarObj2.SetActive(true);
			m_FailLabel.text = PlayerData.Instance.getMapInfo();
			
			m_GameOverBg_Texture.mainTexture = m_GameOverBg_Fail;
			m_san_gang_1_Texture.mainTexture = m_san_gang_1_Fail;
			m_san_gang_2_Texture.mainTexture = m_san_gang_2_Fail;
			m_tittle_Texture.mainTexture = m_tittle_Fail;
			PlayerData.Instance.m_gameOverType = 2;
			tmpJIjin = PlayerData.Instance.MapFailBaseMoney();
		}
	
		int coins = 0;
		
		// Daily maps pay 5 per kill, headshot and double kill; other maps pay 25, 50 and 60, with
		// base money added to the kill row. Example, non-daily, 4 kills, 2 headshots, 1 double
		// kill, base 100: 200 + 100 + 60 = 360 coins.
		if(PlayerData.Instance.getStartGameType() == MapType.DailyMap)
		{
			m_renwuLabel.m_number = GameDataControl.getInstance.KillNumber * 5+tmpJIjin;
			m_baotouLabel.m_number = GameDataControl.getInstance.KillHeadNumber * 5;
			m_shuangshaLabel.m_number = GameDataControl.getInstance.DoubleKill * 5;
			coins = m_renwuLabel.m_number + m_baotouLabel.m_number+ m_shuangshaLabel.m_number;
			m_moneyLabel.text = coins.ToString();
		}
		else
		{
			m_renwuLabel.m_number = GameDataControl.getInstance.KillNumber * 25+tmpJIjin;
			m_baotouLabel.m_number = GameDataControl.getInstance.KillHeadNumber * 50;
			m_shuangshaLabel.m_number = GameDataControl.getInstance.DoubleKill * 60;
			coins = m_renwuLabel.m_number + m_baotouLabel.m_number+ m_shuangshaLabel.m_number;
			m_moneyLabel.text = coins.ToString();
		}
	
		// The summed coins and the matching experience value go to PlayerData only for results 1
		// and 2.
		if(nResult == 1)
			PlayerData.Instance.mapSuc(coins, PlayerData.Instance.MapSucExperces());
		else if(nResult == 2)
			PlayerData.Instance.mapFail(coins, PlayerData.Instance.MapFailExperces());

		// initInfo must run before the coroutine, since runAnimation tweens back to the base
		// positions that initInfo records.
		initInfo();
		
		StartCoroutine("runAnimation");
		
		return;
	}
	
	/// <summary>
	/// init 游戏结束动画
	/// </summary>
	void initInfo()
	{
		// Zero-duration tweens snap each widget straight to its start state. Every base position
		// is read before its widget is moved; reading it after the snap would record the offset
		// spot instead.
		TweenAlpha.Begin(m_bg, 0.0f, 0.0f);
		TweenScale.Begin(m_bg,0.0f, m_OneVec*1.3f);

		TweenAlpha.Begin(m_restart_button, 0.0f, 0.0f);
		TweenAlpha.Begin(m_continue_button, 0.0f, 0.0f);
		m_restart_button_BasicPos    = m_restart_button.transform.localPosition;
		m_continue_button_BasicPos   = m_continue_button.transform.localPosition;
		UITexture texture   = m_continue_button.GetComponent<UITexture>();
		// Both buttons are raised by half the continue button's height and later slide down into
		// place. For example, a 100 pixel texture lifts them 50.
		Vector3 offset   = new Vector3(0, (texture.height)*0.5f, 0);
		m_restart_button.transform.localPosition    = m_restart_button_BasicPos + offset;
		m_continue_button.transform.localPosition   = m_continue_button_BasicPos + offset;

		TweenAlpha.Begin(m_di, 0.0f, 0.0f);
		TweenAlpha.Begin(m_write_left, 0.0f, 0.0f);
		m_write_left_BasicPos    = m_write_left.transform.localPosition;
		texture   = m_write_left.GetComponent<UITexture>();
		offset   = m_ZeroVec;
		// The text strip starts its own width to the left. The three reward rows reuse this offset
		// with the opposite sign, so they start that width to the right.
		offset.x = -texture.width;
		TweenPosition.Begin(m_write_left, 0.0f, m_write_left_BasicPos + offset);
		
		TweenAlpha.Begin(m_double_jiangli, 0.0f, 0.0f);
		TweenAlpha.Begin(m_baotou_jiangli, 0.0f, 0.0f);
		TweenAlpha.Begin(m_renwu_jiangli, 0.0f, 0.0f);
		m_double_jiangli_BasicPos   = m_double_jiangli.transform.localPosition;
		m_baotou_jiangli_BasicPos    = m_baotou_jiangli.transform.localPosition;
		m_renwu_jiangli_BasicPos     = m_renwu_jiangli.transform.localPosition;
		TweenPosition.Begin(m_double_jiangli, 0.0f, m_double_jiangli_BasicPos - offset);
		TweenPosition.Begin(m_baotou_jiangli, 0.0f, m_baotou_jiangli_BasicPos - offset);
		TweenPosition.Begin(m_renwu_jiangli, 0.0f, m_renwu_jiangli_BasicPos - offset);
		
		TweenAlpha.Begin(m_money, 0.0f, 0.0f);
		m_money_BasicPos    = m_money.transform.localPosition;
		texture   = m_money.GetComponent<UITexture>();
		offset   = m_ZeroVec;
		// The money icon starts up and right by its own size at 1.3 scale. The numbers keep that
		// vertical shift but move left by the money icon's width, since texture is not reassigned.
		offset.y = texture.height;
		offset.x = texture.width;
		TweenPosition.Begin(m_money, 0.0f, m_money_BasicPos + offset);
		TweenScale.Begin(m_money, 0.0f, m_OneVec*1.3f);

		TweenAlpha.Begin(m_numbers, 0.0f, 0.0f);
		m_numbers_BasicPos    = m_numbers.transform.localPosition;
		offset.x = -texture.width;
		TweenPosition.Begin(m_numbers, 0.0f, m_numbers_BasicPos + offset);
		TweenScale.Begin(m_numbers, 0.0f, m_OneVec*1.3f);

		TweenAlpha.Begin(m_aidai, 0.0f, 0.0f);
		TweenAlpha.Begin(m_san_gang_suc_1, 0.0f, 0.0f);
		m_san_gang_suc_1_BasicPos   = m_san_gang_suc_1.transform.localPosition;
		texture  = m_san_gang_suc_1.GetComponent<UITexture>();
		offset  = m_ZeroVec;
		// The two san_gang pictures start pushed apart, left and right, each by the first
		// picture's width.
		offset.x = -texture.width;
		TweenPosition.Begin(m_san_gang_suc_1, 0.0f, m_san_gang_suc_1_BasicPos+ offset);
		
		TweenAlpha.Begin(m_san_gang_suc_2, 0.0f, 0.0f);
		m_san_gang_suc_2_BasicPos = m_san_gang_suc_2.transform.localPosition;
		offset.x = texture.width;
		TweenPosition.Begin(m_san_gang_suc_2, 0.0f, m_san_gang_suc_2_BasicPos+ offset);

		TweenAlpha.Begin(m_tittle, 0.0f, 0.0f);
		m_tittle_BasicPos         = m_tittle.transform.localPosition;
		texture  = m_tittle.GetComponent<UITexture>();
		offset   = m_ZeroVec;
		offset.y = texture.height*0.5f;
		TweenPosition.Begin(m_tittle, 0.0f, m_tittle_BasicPos + offset);

		TweenAlpha.Begin(m_starts, 0.0f, 0.0f);
		TweenScale.Begin(m_starts,0.0f, m_OneVec * 1.5f);

		TweenAlpha.Begin(m_left_gun, 0.0f, 0.0f);
		TweenAlpha.Begin(m_right_gun, 0.0f, 0.0f);
		// Guns start at half size, turned +35 and -35 degrees about z.
		TweenScale.Begin(m_left_gun,0.0f, m_OneVec * 0.5f);
		TweenScale.Begin(m_right_gun,0.0f, m_OneVec * 0.5f);
		TweenRotation.Begin(m_left_gun, 0.0f, Quaternion.Euler(0, 0, 35));
		TweenRotation.Begin(m_right_gun, 0.0f, Quaternion.Euler(0,0,-35));
	}
	
	/// <summary>
	/// 游戏结束动画  开始执行
	/// </summary>
	IEnumerator runAnimation()
	{
		// Start times from the coroutine's start: background 0.1 s; buttons, title and side
		// pictures 0.25 s; kill row and guns 0.65 s; headshot row 1.05 s; double kill row and
		// money 1.45 s.
		if(!isRunAnimationed)
		{
			isRunAnimationed = true;

			yield return new WaitForSeconds(0.1f);
			
			// 背景
			TweenAlpha.Begin(m_bg, 0.15f, 1);
			// The background fades in while shrinking from 1.3 to 0.9, then runAnimation_1 brings
			// it to 1.0 for a small bounce.
			TweenScale.Begin(m_bg,0.15f, m_OneVec * 0.9f).AddOnFinished (runAnimation_1);
			
			yield return new WaitForSeconds(0.15f);
			
			// 按钮
			TweenAlpha.Begin(m_restart_button, 0.3f, 1);
			TweenAlpha.Begin(m_continue_button, 0.3f, 1);
			TweenPosition.Begin(m_restart_button, 0.3f, m_restart_button_BasicPos);
			TweenPosition.Begin(m_continue_button, 0.3f, m_continue_button_BasicPos);
			
			TweenAlpha.Begin(m_di, 0.03f, 1);
			TweenAlpha.Begin(m_write_left, 0.15f, 1);
			TweenPosition.Begin(m_write_left, 0.20f, m_write_left_BasicPos);
			TweenAlpha.Begin(m_aidai, 0.1f, 1);
			TweenAlpha.Begin(m_san_gang_suc_1, 0.1f, 1);
			UITexture tmpSubTexture = m_san_gang_suc_1.GetComponent<UITexture>();
			// Each side picture overshoots its layout spot in its direction of travel by a tenth
			// of the first picture's width, for example 20 units for a 200 wide texture.
			// runAnimation_2 then settles both pictures.
			TweenPosition.Begin(m_san_gang_suc_1, 0.20f, m_san_gang_suc_1_BasicPos + new Vector3(tmpSubTexture.width*0.1f,0,0)).AddOnFinished (runAnimation_2);
			TweenAlpha.Begin(m_san_gang_suc_2, 0.1f, 1);
			TweenPosition.Begin(m_san_gang_suc_2, 0.20f, m_san_gang_suc_2_BasicPos + new Vector3(-tmpSubTexture.width*0.1f,0,0));
			TweenAlpha.Begin(m_tittle, 0.20f, 1);
			TweenPosition.Begin(m_tittle, 0.20f, m_tittle_BasicPos);
			
			yield return new WaitForSeconds(0.4f);
			
			TweenAlpha.Begin(m_renwu_jiangli, 0.2f, 1);
			TweenPosition.Begin(m_renwu_jiangli, 0.2f, m_renwu_jiangli_BasicPos);
			m_renwuLabel.m_hasScore = true;//呼吸出现
			// 星星(该死 原来这层才算星星)
			TweenAlpha.Begin(m_starts, 0.3f, 1);
			TweenScale.Begin(m_starts,0.3f, m_OneVec);
			
			// The guns become opaque at once, then grow to full size and rotate to plus or minus
			// 0.01 degrees over 0.3 s.
			TweenAlpha.Begin(m_left_gun, 0.0f, 1);
			TweenAlpha.Begin(m_right_gun, 0.0f, 1);
			TweenScale.Begin(m_left_gun,0.3f, m_OneVec);
			TweenScale.Begin(m_right_gun,0.3f, m_OneVec);
			TweenRotation.Begin(m_left_gun, 0.3f, Quaternion.Euler(0, 0, 0.01f));
			TweenRotation.Begin(m_right_gun, 0.3f, Quaternion.Euler(0,0,-0.01f));
			yield return new WaitForSeconds(0.4f);

			TweenAlpha.Begin(m_baotou_jiangli, 0.2f, 1);
			TweenPosition.Begin(m_baotou_jiangli, 0.2f, m_baotou_jiangli_BasicPos);
			m_baotouLabel.m_hasScore = true;

			yield return new WaitForSeconds(0.4f);
			
			TweenAlpha.Begin(m_double_jiangli, 0.2f, 1);
			TweenPosition.Begin(m_double_jiangli, 0.2f, m_double_jiangli_BasicPos);
			m_shuangshaLabel.m_hasScore = true;

			// +x
			TweenAlpha.Begin(m_money, 0.25f, 1);
			TweenPosition.Begin(m_money, 0.25f, m_money_BasicPos);
			TweenScale.Begin(m_money,0.25f, m_OneVec);
			TweenAlpha.Begin(m_numbers, 0.25f, 1);
			TweenPosition.Begin(m_numbers, 0.25f, m_numbers_BasicPos);
			TweenScale.Begin(m_numbers,0.25f, m_OneVec);
		}
		
		yield break;
	}
	
	/// <summary>
	/// Finish callback of the background scale tween; completes the bounce from 0.9 back to 1.0 in
	/// 0.05 s.
	/// </summary>
	private void runAnimation_1()
	{
		TweenScale.Begin(m_bg,0.05f, m_OneVec);
	}
	
	/// <summary>
	/// This is the finish callback of only the first picture's slide, but it settles both pictures,
	/// relying on both slides sharing the 0.2 s duration.
	/// </summary>
	private void runAnimation_2()
	{
		TweenPosition.Begin(m_san_gang_suc_1, 0.05f, m_san_gang_suc_1_BasicPos);
		TweenPosition.Begin(m_san_gang_suc_2, 0.05f, m_san_gang_suc_2_BasicPos);
	}
}
