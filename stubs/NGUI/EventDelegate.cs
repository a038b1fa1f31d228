// Stand-in for NGUI's EventDelegate: a callable entry in the callback lists of buttons and tweens
// (UIButton.onClick, UITweener.onFinished). Two entries are equal when they call the same method on
// the same object, so a list holds a callback once and Remove finds it by a fresh entry.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	private Callback m_callback;

	public EventDelegate(Callback call)
	{
		m_callback = call;
	}

	/// <summary>
	/// Calls the callback. A callback on a script that has been destroyed is skipped.
	/// </summary>
	public bool Execute()
	{
		if (m_callback == null)
		{
			return false;
		}
		UnityEngine.Object target = m_callback.Target as UnityEngine.Object;
		if ((object)target != null && target == null)
		{
			return false;
		}
		m_callback();
		return true;
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return m_callback == null;
		}
		if (obj is Callback)
		{
			return object.Equals(m_callback, obj);
		}
		EventDelegate other = obj as EventDelegate;
		if (other == null)
		{
			return false;
		}
		return object.Equals(m_callback, other.m_callback);
	}

	public override int GetHashCode()
	{
		return m_callback == null ? 0 : m_callback.GetHashCode();
	}

	/// <summary>
	/// Adds the callback unless an equal one is already in the list.
	/// </summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		if (list == null || callback == null)
		{
			return null;
		}
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null && list[i].Equals(callback))
			{
				return list[i];
			}
		}
		EventDelegate entry = new EventDelegate(callback);
		list.Add(entry);
		return entry;
	}

	/// <summary>
	/// Makes the callback the only entry of the list.
	/// </summary>
	public static void Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null)
		{
			return;
		}
		list.Clear();
		if (callback != null)
		{
			list.Add(new EventDelegate(callback));
		}
	}

	public static bool Remove(List<EventDelegate> list, EventDelegate entry)
	{
		if (list == null || entry == null)
		{
			return false;
		}
		bool removed = false;
		for (int i = list.Count - 1; i >= 0; i--)
		{
			if (list[i] != null && list[i].Equals(entry))
			{
				list.RemoveAt(i);
				removed = true;
			}
		}
		return removed;
	}
}
