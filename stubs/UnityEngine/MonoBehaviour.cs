// Stands in for the Unity engine (headless): MonoBehaviour (the lifecycle messages are found by
// reflection and called by the engine loop), coroutines with their yield instruction.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal bool m_done;

		internal enum Wait { NextFrame, Seconds }
		internal Wait m_wait;
		internal int m_resumeFrame;
		internal int m_yieldFrame;
		internal float m_resumeTime;

		internal Coroutine() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awake;
		internal bool m_onEnabled;
		internal bool m_started;

		internal override void OnEnabledChanged() { Engine.BehaviourEnabledChanged(this); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Engine.CallCoroutineMethod(this, methodName, value);
			if (routine == null) return null;
			return Engine.StartCoroutine(this, routine);
		}
	}
}
