/*
 * Shows how many stars are filled in one row of star textures, and plays a sprite animation over a
 * star when the count rises; Update hides that animation once it stops playing.
 */
using UnityEngine;

public class StarControl : MonoBehaviour {
	public UITexture[] stars;
	public Texture star_active;
	public Texture star_null;
	public UISprite m_ani;

	private int old_satrNum = 0;
	private bool m_isLevelUp = false;

	void Update() {
		if (m_isLevelUp) {
			if (!m_ani.GetComponent<UISpriteAnimation>().isPlaying) {
				m_ani.gameObject.SetActive(false);
				m_isLevelUp = false;
			}
		}
	}

	/// <summary>
	/// Example: num 3 with five stars gives three active and two empty textures; zero or a negative
	/// num leaves all of them empty.
	/// </summary>
	public void showStar( int num ) {
		old_satrNum = num;

		for (int i = 0; i < stars.Length; i++) {
			if (i < num) {
				stars[i].mainTexture = star_active;
			} else {
				stars[i].mainTexture = star_null;
			}
		}
	}

	/// <summary>
	/// Does nothing for an unchanged count. num must be from 1 to stars.Length, and only star num-1
	/// is switched to active; earlier stars keep their textures.
	/// </summary>
	public void LevelUpStar( int num ) {
		if (old_satrNum == num)
			return;

		old_satrNum = num;
		m_isLevelUp = true;

		m_ani.transform.position = stars[num-1].transform.position;
		m_ani.gameObject.SetActive(true);
		m_ani.GetComponent<UISpriteAnimation>().Play();

		stars[old_satrNum-1].mainTexture = star_active;
	}
}
