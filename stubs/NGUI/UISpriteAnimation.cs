// Stand-in for NGUI's UISpriteAnimation: flips the UISprite on its object through the sprites of
// the sprite's atlas whose names start with namePrefix (in name order), framesPerSecond a second on
// the real-time clock. It plays from when it is enabled; at 0 fps it holds. Without loop it stops
// after the last frame and isPlaying turns false; an animation with no frames ends as soon as it
// runs at a non-zero rate.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;

	public string namePrefix = "";

	public bool loop = true;

	/// <summary>Whether each frame takes its sprite's own size (nothing is drawn here).</summary>
	public bool Snap = true;

	private bool m_active = true;
	private int m_index;
	private float m_time;

	public bool isPlaying
	{
		get { return m_active; }
	}

	/// <summary>
	/// Plays on from the current frame, or from the first if it had ended.
	/// </summary>
	public void Play()
	{
		if (!m_active)
		{
			m_index = 0;
			m_time = 0f;
			ShowFrame(Frames());
		}
		m_active = true;
	}

	protected virtual void Update()
	{
		if (!m_active || framesPerSecond <= 0)
		{
			return;
		}
		List<string> frames = Frames();
		if (frames.Count == 0)
		{
			m_active = false;
			return;
		}

		m_time += Time.unscaledDeltaTime;
		float rate = 1f / framesPerSecond;
		while (m_time >= rate)
		{
			m_time -= rate;
			m_index++;
			if (m_index >= frames.Count)
			{
				if (loop)
				{
					m_index = 0;
				}
				else
				{
					m_index = frames.Count - 1;
					m_active = false;
					break;
				}
			}
		}
		ShowFrame(frames);
	}

	private List<string> Frames()
	{
		List<string> frames = new List<string>();
		UISprite sprite = GetComponent<UISprite>();
		if (sprite == null || sprite.atlas == null)
		{
			return frames;
		}
		foreach (string name in sprite.atlas.spriteNames)
		{
			if (name != null && name.StartsWith(namePrefix ?? ""))
			{
				frames.Add(name);
			}
		}
		frames.Sort(System.StringComparer.Ordinal);
		return frames;
	}

	private void ShowFrame(List<string> frames)
	{
		if (frames.Count == 0)
		{
			return;
		}
		UISprite sprite = GetComponent<UISprite>();
		if (sprite != null)
		{
			sprite.spriteName = frames[Mathf.Clamp(m_index, 0, frames.Count - 1)];
		}
	}
}
