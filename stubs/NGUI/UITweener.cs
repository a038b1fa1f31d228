// Stand-in for NGUI's UITweener: the base of the Tween* scripts. An enabled tweener waits `delay`
// seconds, then moves its value from `from` to `to` over `duration` seconds (on the real-time clock
// unless ignoreTimeScale is off) and applies it to its object each frame.
//   Once:     stops at the end, disables itself, then runs its onFinished callbacks.
//   Loop:     starts over from the beginning each time it reaches the end.
//   PingPong: goes back and forth.
// Callbacks stay in onFinished for later runs of the same tweener until removed or replaced
// (SetOnFinished); AddOnFinished does not add one that is already there.
// The static Begin of each Tween* gets (or adds) the tweener on an object, starts it from the
// object's current value towards the target, and applies a zero duration at once.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Style style = Style.Once;

	public float delay = 0f;

	public float duration = 1f;

	/// <summary>Scripts that keep several tweeners of one kind on an object tell them apart by this.</summary>
	public int tweenGroup = 0;

	public bool ignoreTimeScale = true;

	public List<EventDelegate> onFinished = new List<EventDelegate>();

	private float m_factor;
	private float m_direction = 1f;
	private bool m_started;
	private float m_delayLeft;

	/// <summary>
	/// Applies the value at this point of the tween (0 = from, 1 = to).
	/// </summary>
	protected abstract void OnUpdate(float factor);

	protected virtual void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;

		// The delay counts from the first frame after the tweener was (re)started, so a delay set
		// right after Begin still applies.
		if (!m_started)
		{
			m_started = true;
			m_delayLeft = delay;
		}
		if (m_delayLeft > 0f)
		{
			m_delayLeft -= dt;
			if (m_delayLeft > 0f)
			{
				return;
			}
			dt = -m_delayLeft;
			m_delayLeft = 0f;
		}

		float step = duration > 0f ? dt / duration : 1f;

		switch (style)
		{
			case Style.Once:
				m_factor += m_direction * step;
				if ((m_direction > 0f && m_factor >= 1f) || (m_direction < 0f && m_factor <= 0f))
				{
					m_factor = Mathf.Clamp01(m_factor);
					OnUpdate(m_factor);
					enabled = false;
					Finish();
					return;
				}
				break;

			case Style.Loop:
				m_factor += m_direction * step;
				if (duration <= 0f)
				{
					m_factor = m_direction > 0f ? 1f : 0f;
				}
				else
				{
					while (m_factor > 1f)
					{
						m_factor -= 1f;
					}
					while (m_factor < 0f)
					{
						m_factor += 1f;
					}
				}
				break;

			case Style.PingPong:
				m_factor += m_direction * step;
				if (duration <= 0f)
				{
					m_factor = m_direction > 0f ? 1f : 0f;
				}
				else
				{
					for (int i = 0; i < 8 && (m_factor > 1f || m_factor < 0f); i++)
					{
						if (m_factor > 1f)
						{
							m_factor = 2f - m_factor;
							m_direction = -1f;
						}
						else
						{
							m_factor = -m_factor;
							m_direction = 1f;
						}
					}
					m_factor = Mathf.Clamp01(m_factor);
				}
				break;
		}
		OnUpdate(m_factor);
	}

	/// <summary>
	/// Runs the finished callbacks. One that an earlier callback removed (or replaced) is skipped.
	/// </summary>
	private void Finish()
	{
		List<EventDelegate> run = new List<EventDelegate>(onFinished);
		for (int i = 0; i < run.Count; i++)
		{
			EventDelegate entry = run[i];
			if (entry != null && onFinished.Contains(entry))
			{
				entry.Execute();
			}
		}
	}

	/// <summary>
	/// Runs the tweener on from where it is, forwards (towards to) or backwards (towards from).
	/// </summary>
	public void Play(bool forward)
	{
		m_direction = forward ? 1f : -1f;
		enabled = true;
	}

	/// <summary>
	/// Puts the tweener back at its start (from, or to when playing backwards) and applies that;
	/// its delay counts again.
	/// </summary>
	public void ResetToBeginning()
	{
		m_started = false;
		m_factor = m_direction < 0f ? 1f : 0f;
		OnUpdate(m_factor);
	}

	public void AddOnFinished(EventDelegate.Callback callback)
	{
		EventDelegate.Add(onFinished, callback);
	}

	public void SetOnFinished(EventDelegate.Callback callback)
	{
		EventDelegate.Set(onFinished, callback);
	}

	public void RemoveOnFinished(EventDelegate entry)
	{
		EventDelegate.Remove(onFinished, entry);
	}

	/// <summary>
	/// The tweener of type T on go to use for a new tween: the one with tweenGroup 0, added if there
	/// is none. It is reset to run once, forwards, over duration. The caller sets from/to and then
	/// calls Started.
	/// </summary>
	protected static T Prepare<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = null;
		foreach (T c in go.GetComponents<T>())
		{
			if (c.tweenGroup == 0)
			{
				comp = c;
				break;
			}
		}
		if (comp == null)
		{
			comp = go.AddComponent<T>();
		}
		comp.m_started = false;
		comp.m_factor = 0f;
		comp.m_direction = 1f;
		comp.duration = duration;
		comp.style = Style.Once;
		return comp;
	}

	/// <summary>
	/// Enables a prepared tweener; a zero duration applies the target at once and leaves it off.
	/// </summary>
	protected void Started()
	{
		if (duration <= 0f)
		{
			m_factor = 1f;
			OnUpdate(1f);
			enabled = false;
		}
		else
		{
			enabled = true;
		}
	}
}
