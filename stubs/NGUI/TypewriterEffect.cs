// Stand-in for NGUI's TypewriterEffect as this game uses it: reveals the text of the UILabel on its
// object a few characters at a time (charsPerSecond, real-time clock) and, once the whole text shows,
// calls m_callBack (a field the game's CGManage sets). Text a script writes into the label while it
// is enabled is typed out from the start; so is the current text after ResetToBeginning.
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;

	/// <summary>Called each time a text has been typed out in full.</summary>
	public EventDelegate.Callback m_callBack;

	private bool m_reset = true;
	private string m_fullText = "";
	private string m_shown;
	private int m_offset;
	private float m_time;
	private bool m_done;

	/// <summary>
	/// Types the label's text again from its first character (the text the label holds at the next
	/// frame, so a caller may set the new text right after this).
	/// </summary>
	public void ResetToBeginning()
	{
		m_reset = true;
	}

	protected virtual void Update()
	{
		UILabel label = GetComponent<UILabel>();
		if (label == null)
		{
			return;
		}

		if (m_reset || label.text != m_shown)
		{
			m_reset = false;
			m_fullText = label.text ?? "";
			m_offset = 0;
			m_time = 0f;
			m_done = false;
			m_shown = "";
			label.text = m_shown;
		}

		if (m_done)
		{
			return;
		}

		m_time += Time.unscaledDeltaTime;
		if (charsPerSecond > 0)
		{
			int chars = (int)(m_time * charsPerSecond);
			m_offset = Mathf.Min(m_fullText.Length, chars);
		}
		else
		{
			m_offset = m_fullText.Length;
		}
		m_shown = m_fullText.Substring(0, m_offset);
		label.text = m_shown;

		if (m_offset >= m_fullText.Length)
		{
			m_done = true;
			if (m_callBack != null)
			{
				m_callBack();
			}
		}
	}
}
