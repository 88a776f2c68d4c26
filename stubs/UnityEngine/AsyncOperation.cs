// Stand-in for the Unity engine's AsyncOperation and ResourceRequest: finished by the player loop over frames;
// a coroutine that yields one resumes once it isDone.
using System;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		internal Func<AsyncOperation, bool> m_tick;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;

		// One frame of work; true once done.
		internal bool _Tick()
		{
			if (!isDone && (m_tick == null || m_tick(this))) { progress = 1f; isDone = true; }
			return isDone;
		}
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object m_asset;
		// The loaded asset (null until done, like Unity waits for it).
		public Object asset { get { if (!isDone) { isDone = true; progress = 1f; } return m_asset; } }
	}
}
