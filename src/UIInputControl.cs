using UnityEngine;

public class UIInputControl : MonoBehaviour {
	public Transform m_UISignsParent;
	public Camera UICamera;
	public bool m_techShouldMove;
	public bool isBulletCameraRun;
	public bool setAimSlider;
	public string CartridgeLabel;

	private static UIInputControl _instance;
	public static UIInputControl getInstance {
		get {
			if (_instance == null) {
				_instance = (UIInputControl) FindObjectOfType(typeof(UIInputControl));
			}
			return _instance;
		}
	}

	public void alsoFire() {}
	public void BulletCameraOver() {}
	public void Dead() {}
	public void EnemyShootBlood(Transform t) {}
	public void GameOver() {}
	public void KillTypeShow(int id, bool isSlow) {}
	public void openAim_Item() {}
	public void PauseGame() {}
	public void quit_2_Item() {}
	public void ResumeGame() {}
	public void setAimActive(bool active) {}
	public void setAimBtnObj(bool active) {}
	public void setAimPress(string zoom) {}
	public void setDeadTexture(float alpha) {}
	public void setGunInfoType(GunInfo info) {}
	public void setPropEffect(bool open, int type) {}
	public void SetStopPlayPos(Vector3 pos, bool isHeavy) {}
	public void setTimeType(float time) {}
	public void shootMusic() {}
	public void ShowMessage(string message, int type) {}
	public void StartShow() {}
	public void StartShowByEnemy(Transform t) {}
	public void StopPlay(int type) {}
	public void StopTouch() {}
	public bool teachMove() { return false; }
}
