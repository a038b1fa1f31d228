// Stand-in for NGUI's EventDelegate: a callable entry in the callback lists of buttons and tweens
// (UIButton.onClick, UITweener.onFinished). Two entries are equal when they call the same method on
// the same object, so a list holds a callback once and Remove finds it by a fresh entry. An entry on
// a script keeps that script and the method's name, as a scene file does, so Instantiate copies it
// with the clone's script in place of the original's (a button's copy calls what the button calls).
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	[SerializeField] private MonoBehaviour mTarget;
	[SerializeField] private string mMethodName;
	private Callback m_callback;

	private EventDelegate()
	{
	}

	public EventDelegate(Callback call)
	{
		m_callback = call;
		if (call != null)
		{
			mTarget = call.Target as MonoBehaviour;
			mMethodName = call.Method.Name;
		}
	}

	// An entry naming a script's method, as a scene file holds it.
	public EventDelegate(MonoBehaviour target, string methodName)
	{
		mTarget = target;
		mMethodName = methodName;
	}

	/// <summary>
	/// The script whose method the entry calls (null for a callback on anything else).
	/// </summary>
	public MonoBehaviour target
	{
		get { return mTarget; }
	}

	public string methodName
	{
		get { return mMethodName; }
	}

	// The callback; a copied entry makes it from its script and method name.
	private Callback callback
	{
		get
		{
			if (m_callback == null && (object)mTarget != null)
			{
				MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				m_callback = (Callback)System.Delegate.CreateDelegate(typeof(Callback), mTarget, m);
			}
			return m_callback;
		}
	}

	/// <summary>
	/// Calls the callback. A callback on a script that has been destroyed is skipped.
	/// </summary>
	public bool Execute()
	{
		if ((object)mTarget != null && mTarget == null)
		{
			return false;
		}
		Callback call = callback;
		if (call == null)
		{
			return false;
		}
		call();
		return true;
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return callback == null;
		}
		if (obj is Callback)
		{
			return object.Equals(callback, obj);
		}
		EventDelegate other = obj as EventDelegate;
		if (other == null)
		{
			return false;
		}
		return object.Equals(callback, other.callback);
	}

	public override int GetHashCode()
	{
		return callback == null ? 0 : callback.GetHashCode();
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
