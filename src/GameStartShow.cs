/*
 * Runs a close-up camera on one enemy. Show places and aims the camera, computes a tiny sideways
 * step and switches the chosen enemy's Animator to unscaled time. Update sways the camera and, for
 * some stored level types, hides the other enemies each frame. StopShow turns the camera off,
 * brings those enemies back and restores the Animator.
 */
using UnityEngine;

public class GameStartShow : MonoBehaviour {
	private Camera m_selfCamera;
	private Transform m_selfTransform;
	private Vector3 moveRight;
	private Vector3 moveLeft;
	private int _moveNum = 0;
	private int _type = 0;
	private Animator enemyAnimator;
	private bool _isShow;

	// Use this for initialization
	void Start () 
	{
		
		m_selfCamera = GetComponent<Camera>();
		m_selfTransform = transform;
		m_selfCamera.GetComponent<AudioListener>().enabled = false;

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (_isShow) 
		{
			// Each frame moves 0.0005 units right for 1000 frames, then back left for 1000, so the
			// camera returns to its start. Example: 1000 * 0.0005 = 0.5 units each way. At 2000
			// the counter starts again from 0 with no move that frame.
			if (_moveNum < 1000) {
				m_selfTransform.localPosition += moveRight;
			} else if (_moveNum < 2000) {
				m_selfTransform.localPosition += moveLeft;
			} else {
				_moveNum = -1;
			}
			++_moveNum;
			_type = PlayerPrefs.GetInt("_type");
			// Enemies with non-zero m_count stay visible for stored _type 0, 1 or 5, or type 4 on
			// level "4"; otherwise any active one is hidden every frame.
			if (_type == 0 || _type == 1 || _type == 5 || (_type == 4 && PlayerPrefs.GetString("_level").CompareTo ("4") == 0)) {
				return;
			} else {
				foreach (Enemy enemy in EnemyController.getInstance.Enemies.Values) {
					if (enemy.m_count != 0) {
						if (enemy.gameObject.activeSelf) {
							enemy.gameObject.SetActive(false);
						}
					}
				}
			}
		}

	}


	public void Show (Transform enemyTransform) {
		Vector3 y_vec = new Vector3 (0, 1.4f, 0);
		// Two units along the enemy's forward and 1.4 up, looking back at the point 1.4 above the
		// enemy's origin.
		m_selfTransform.position = enemyTransform.position + enemyTransform.forward * 2 + y_vec;
		m_selfTransform.LookAt (enemyTransform.position + y_vec);

		Vector3 move_vec = m_selfTransform.right * 0.0005f;
		moveRight = move_vec;
		moveLeft = -move_vec;

		foreach(Enemy enemy in EnemyController.getInstance.Enemies.Values)
		{
			if(enemy.m_count == 0)
			{
				enemyAnimator = enemy.gameObject.GetComponent<Animator>();
				enemyAnimator.updateMode = AnimatorUpdateMode.UnscaledTime;
				break;
			}
		}
		_isShow = true;
	}

	public void StopShow()
	{
		_isShow = false;
		m_selfCamera.enabled = false;
		foreach(Enemy enemy in EnemyController.getInstance.Enemies.Values)
		{
			if(enemy.m_count != 0 && _type != 0 && _type != 1 && _type != 5)
			{
				enemy.gameObject.SetActive(true);
			}
			enemy.m_isStandInit = true;
		}
		// Expects Show to have found an enemy with m_count 0; _type is the value Update last read.
		enemyAnimator.updateMode = AnimatorUpdateMode.Normal;
		enemyAnimator = null;
	}
}
