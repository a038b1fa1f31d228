/*
 * Slides a one-stat or two-stat notice panel in, dims it, holds it, then slides it back out.
 * setStatus picks the panel, fills its textures and labels from GoodsList, queues the entry tweens
 * and starts TweenCallBack for the later stages. m_nOverlap counts the calls: each coroutine keeps
 * the count it started with and skips all remaining waits and actions once a newer setStatus has
 * run, so only the latest notice finishes. Each new call first runs ClearAnima to stop the panel
 * that is showing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UpdateAnimation : MonoBehaviour
{
	// Define
	List<UITweener> Tweeners = new List<UITweener>();
	/// <summary>
	/// Resting local position of the panel, captured on the first call; it counts as unset while
	/// both x and y are zero.
	/// </summary>
	Vector3 m_startTypePos = Vector3.zero;
	// Overlap
	int m_nOverlap = 0;
	// Frame Type
	public GameObject m_Type_1;
	public GameObject m_Type_2;

	// Frame Type 1
	public UITexture m_Type_1_tittle;
	// Frame Type 1
	public UITexture m_Type_1_write;
	// Frame Type 1
	public UILabel m_Type_1_label;
	// Frame Type 1
	public UITexture m_Type_1_write2;
	// Frame Type 1
	public UILabel m_Type_1_label2;

	// Frame Type 2
	public UITexture m_Type_2_tittle_1;
	// Frame Type 2
	public UITexture m_Type_2_tittle_2;

	// Frame Type 2
	public UITexture m_Type_2_write_1;
	// Frame Type 2
	public UITexture m_Type_2_write2_1;

	// Frame Type 2
	public UITexture m_Type_2_write_2;
	// Frame Type 2
	public UITexture m_Type_2_write2_2;

	// Frame Type 2
	public UILabel m_Type_2_label_1;
	// Frame Type 2
	public UILabel m_Type_2_label_2;

	// Frame Type 2
	public UILabel m_Type_2_label2_1;
	// Frame Type 2
	public UILabel m_Type_2_label2_2;

	// Current Typr
	GameObject m_Type;

	/// <summary>
	/// nType 1 or 2 uses the two-stat panel with list entries nType-1 and nType; any other value
	/// uses the one-stat panel. In both panels an entry index of 1 or 4 takes the alternate write
	/// texture and label widgets.
	/// </summary>
	public void setStatus( int nType, string str_1 = "+1.0%", string str_2 = "+1.0%" ) {
		m_nOverlap++;


		ClearAnima();

		if( nType == 1 || nType == 2 ) {
			m_Type = m_Type_2;

			// Example: nType 1 puts entry 0 in the normal widgets of slot one and entry 1 in the
			// alternate widgets of slot two; nType 2 puts entry 1 in the alternate widgets and
			// entry 2 in the normal ones.
			if(nType-1 == 1 || nType - 1 == 4) {
				m_Type_2_write_1.gameObject.SetActive(false);
				m_Type_2_write2_1.gameObject.SetActive(true);
				m_Type_2_write2_1.mainTexture = GoodsList.getInstance.m_attrWriteList[nType-1];
				m_Type_2_label_1.gameObject.SetActive(false);
				m_Type_2_label_2.gameObject.SetActive(true);
				m_Type_2_label_2.text = str_1;
			} else {
				m_Type_2_write2_1.gameObject.SetActive(false);
				m_Type_2_write_1.gameObject.SetActive(true);
				m_Type_2_write_1.mainTexture = GoodsList.getInstance.m_attrWriteList[nType-1];
				m_Type_2_label_2.gameObject.SetActive(false);
				m_Type_2_label_1.gameObject.SetActive(true);
				m_Type_2_label_1.text = str_1;
			}
			if(nType == 1 || nType == 4) {
				m_Type_2_write_2.gameObject.SetActive(false);
				m_Type_2_write2_2.gameObject.SetActive(true);
				m_Type_2_write2_2.mainTexture = GoodsList.getInstance.m_attrWriteList[nType];
				m_Type_2_label2_1.gameObject.SetActive(false);
				m_Type_2_label2_2.gameObject.SetActive(true);
				m_Type_2_label2_2.text = str_2;
			} else {
				m_Type_2_write2_2.gameObject.SetActive(false);
				m_Type_2_write_2.gameObject.SetActive(true);
				m_Type_2_write_2.mainTexture = GoodsList.getInstance.m_attrWriteList[nType];
				m_Type_2_label2_2.gameObject.SetActive(false);
				m_Type_2_label2_1.gameObject.SetActive(true);
				m_Type_2_label2_1.text = str_2;
			}

			m_Type_2_tittle_1.mainTexture = GoodsList.getInstance.m_attrList[nType-1];
			m_Type_2_tittle_2.mainTexture = GoodsList.getInstance.m_attrList[nType];
		} else {
			m_Type = m_Type_1;

			// Positive values drop by two, so nType 3 reads entry 1 and takes the alternate
			// widgets; 0 and negative values are used unchanged.
			if(nType > 0) {
				nType -= 2;
			}
			if(nType == 1 || nType == 4) {
				m_Type_1_write.gameObject.SetActive(false);
				m_Type_1_write2.gameObject.SetActive(true);
				m_Type_1_write2.mainTexture = GoodsList.getInstance.m_attrWriteList[nType];
				m_Type_1_label.gameObject.SetActive(false);
				m_Type_1_label2.gameObject.SetActive(true);
				m_Type_1_label2.text = str_1;
			} else {
				m_Type_1_write2.gameObject.SetActive(false);
				m_Type_1_write.gameObject.SetActive(true);
				m_Type_1_write.mainTexture = GoodsList.getInstance.m_attrWriteList[nType];
				m_Type_1_label2.gameObject.SetActive(false);
				m_Type_1_label.gameObject.SetActive(true);
				m_Type_1_label.text = str_1;
			}

			m_Type_1_tittle.mainTexture = GoodsList.getInstance.m_attrList[nType];
		}

		if(m_startTypePos.x == 0 && m_startTypePos.y == 0) {
			m_startTypePos = m_Type.transform.localPosition;
		}
		UIWidget panel = m_Type.GetComponent<UIWidget>();
		m_Type.SetActive(true);
		// Resets the colour to white at once, then slides the panel left by 1.3 times its width
		// over 0.5 s; a widget 200 wide moves 260 units.
		Tweeners.Add(TweenColor.Begin(m_Type, 0, new Color(1,1,1)));
		Tweeners.Add(TweenPosition.Begin(m_Type, 0.5f, m_startTypePos - new Vector3(panel.localSize.x*1.3f, 0, 0)));

		StartCoroutine(TweenCallBack(m_nOverlap));
	}
	
	/// <summary>
	/// Timeline: wait 0.2 s, fade to grey over 0.4 s, hold 3 s, slide back while fading to
	/// transparent, wait 0.5 s, then hide the panel and destroy the tweeners. Every stage runs only
	/// while nOverlap still equals m_nOverlap.
	/// </summary>
	IEnumerator TweenCallBack(int nOverlap) {
		if(nOverlap == m_nOverlap) {
			yield return new WaitForSeconds(0.2f);
		}

		if(nOverlap == m_nOverlap) {
			Tweeners.Add(TweenColor.Begin(m_Type, 0.4f, new Color(0.4f, 0.4f, 0.4f)));
		}

		if(nOverlap == m_nOverlap) {
			yield return new WaitForSeconds(3);
		}

		if(nOverlap == m_nOverlap) {
			Tweeners.Add(TweenPosition.Begin(m_Type, 0.5f, m_startTypePos));
			Tweeners.Add(TweenAlpha.Begin(m_Type, 0.4f, 0));
		}

		if(nOverlap == m_nOverlap) {
			yield return new WaitForSeconds(0.5f);
		}

		if(nOverlap == m_nOverlap) {
			m_Type.SetActive(false);
			m_Type = null;

			foreach(UITweener tweener in Tweeners) {
				UnityEngine.Object.Destroy(tweener);
			}
			Tweeners.Clear();
		}
	}

	/// <summary>
	/// Does nothing when no panel is showing. It disables the tweeners rather than destroying them,
	/// and snaps the panel back to its resting position so the next slide starts from there.
	/// </summary>
	public void ClearAnima() {
		if(m_Type != null) {
			foreach(UITweener tweener in Tweeners) {
				tweener.enabled = false;
			}
			Tweeners.Clear();
			m_Type.transform.localPosition = m_startTypePos;
			m_Type.SetActive(false);
			
			m_Type = null;
		}
	}
}
