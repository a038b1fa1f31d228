using UnityEngine;

/// <summary>
/// 关卡中的枪: GunBasic 的数值加上枪的动作状态和弹夹.
/// The gun plays one action at a time: "cartridge" (the gun is brought up and a round chambered),
/// "shoot" (one round fired; a bolt gun works its bolt within m_GunInfo_ShootTime), "magazines"
/// (reload: the clip is full again after m_GunInfo_MagazinesTime), "shootcamera" (the final shot
/// of the level), and "shootover" (the end of an automatic burst). Between actions it is idle.
/// Actions run on real time times AnimatorSpeed, so slow motion (0.95) does not slow the gun.
/// </summary>
public class GunInfo : GunBasic {

	private const string STATE_IDLE = "idle";
	private const string STATE_CARTRIDGE = "cartridge";
	private const string STATE_SHOOT = "shoot";
	private const string STATE_MAGAZINES = "magazines";
	private const string STATE_SHOOTCAMERA = "shootcamera";

	/// <summary>
	/// 上膛时间: how long "cartridge" lasts.
	/// </summary>
	public float m_GunInfo_CartridgeTime = 0.5f;

	/// <summary>
	/// Real seconds since the last frame; Gun counts pending shots down with it in slow motion.
	/// </summary>
	public float _deltaTime;
	private float _timeAtLastFrame = -1;

	private float m_animatorSpeed = 1;
	private Animator m_animator;
	private string m_state = STATE_IDLE;
	private float m_stateTime;
	private float m_stateLength;

	void Awake () {
		m_animator = GetComponent<Animator>();
	}

	void OnEnable () {
		// A gun taken out again counts its time from now, not from when it was put away.
		_timeAtLastFrame = -1;
	}

	void Update () {
		// The first frame of the gun counts from now, not from the start of the game.
		if (_timeAtLastFrame < 0) {
			_timeAtLastFrame = Time.realtimeSinceStartup;
		}
		_deltaTime = Time.realtimeSinceStartup - _timeAtLastFrame;
		_timeAtLastFrame = Time.realtimeSinceStartup;

		if (GameControl.getInstance.GameStatus == GameControl.enGameStatus.pause) {
			return;
		}
		if (m_state == STATE_IDLE) {
			return;
		}
		m_stateTime += _deltaTime * m_animatorSpeed;
		if (m_stateTime < m_stateLength) {
			return;
		}
		// 动作结束
		if (m_state == STATE_MAGAZINES) {
			m_GunInfo_NowClipSize = m_GunInfo_ClipSize;
			setState(STATE_IDLE, 0);
			setCartridgeLabel();
		} else if (m_state == STATE_SHOOT && m_GunInfo_NowClipSize <= 0) {
			// An empty clip is reloaded as soon as the last shot is over.
			setState(STATE_MAGAZINES, m_GunInfo_MagazinesTime);
		} else if (m_state == STATE_SHOOT && m_GunInfo_Type == enGunInfoType.Gun_Type_3) {
			// An automatic gun stays in "shoot" until its burst ends, ready for the next round.
		} else {
			setState(STATE_IDLE, 0);
		}
	}

	/// <summary>
	/// Starts an action. A shot ("shoot", "shootcamera") uses a round only when the gun was ready
	/// to fire; a second "shoot" during the same shot (a double-action gun's second movement)
	/// only plays again.
	/// </summary>
	public void PlayAnima(string name) {
		switch (name) {
		case "cartridge":
			setState(STATE_CARTRIDGE, m_GunInfo_CartridgeTime);
			break;
		case "shoot":
		case "shootcamera":
			if (isAnimaing("iscanShoot") || isAnimaing("iscanType3Shoot")) {
				m_GunInfo_NowClipSize--;
				setCartridgeLabel();
			}
			setState(name == "shoot" ? STATE_SHOOT : STATE_SHOOTCAMERA, m_GunInfo_ShootTime);
			break;
		case "shootover":
			if (m_state == STATE_SHOOT) {
				if (m_GunInfo_NowClipSize <= 0) {
					setState(STATE_MAGAZINES, m_GunInfo_MagazinesTime);
				} else {
					setState(STATE_IDLE, 0);
				}
			}
			break;
		case "magazines":
			setState(STATE_MAGAZINES, m_GunInfo_MagazinesTime);
			break;
		}
	}

	/// <summary>
	/// What the gun can do now: "aim" (not reloading or bringing the gun up), "change" (idle and a
	/// second gun to change to), "iscanShoot" (idle with a round in the clip), "iscanType3Shoot"
	/// (an automatic gun's next round is due), "isShootCartridge" (the last shot and its bolt are
	/// done), "iscanMagazines" (idle and the clip not full).
	/// </summary>
	public bool isAnimaing(string name) {
		switch (name) {
		case "aim":
			return m_state == STATE_IDLE || m_state == STATE_SHOOT;
		case "change":
			return m_state == STATE_IDLE && m_GunInfo_isCanChange;
		case "iscanShoot":
			return m_state == STATE_IDLE && m_GunInfo_NowClipSize > 0;
		case "iscanType3Shoot":
			return m_GunInfo_NowClipSize > 0 && (m_state == STATE_IDLE || (m_state == STATE_SHOOT && m_stateTime >= m_stateLength));
		case "isShootCartridge":
			return m_state == STATE_IDLE;
		case "iscanMagazines":
			return m_state == STATE_IDLE && m_GunInfo_NowClipSize < m_GunInfo_ClipSize;
		}
		return false;
	}

	/// <summary>
	/// Speed of the gun's actions: 0.95 in slow motion, 1 otherwise.
	/// </summary>
	public float AnimatorSpeed {
		get {
			return m_animatorSpeed;
		}
		set {
			m_animatorSpeed = value;
			if (m_animator != null) {
				m_animator.speed = value;
			}
		}
	}

	private void setState(string state, float length) {
		m_state = state;
		m_stateTime = 0;
		m_stateLength = length;
		if (m_animator != null) {
			m_animator.Play("Base Layer." + state, 0, 0f);
		}
	}

	private void setCartridgeLabel() {
		// Only the gun in hand shows its rounds.
		if (gameObject.activeInHierarchy && UIInputControl.getInstance != null) {
			UIInputControl.getInstance.CartridgeLabel = m_GunInfo_NowClipSize.ToString() + "/" + m_GunInfo_ClipSize.ToString();
		}
	}
}
