// Stand-in for the Unity engine's AnimatorOverrideController: a controller with clips replaced by name;
// it holds the replacements (indexer by original clip name).
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimatorOverrideController : RuntimeAnimatorController
	{
		RuntimeAnimatorController m_Controller;
		Dictionary<string, AnimationClip> m_overrides = new Dictionary<string, AnimationClip>();

		public AnimatorOverrideController() { }

		public RuntimeAnimatorController runtimeAnimatorController { get { return m_Controller; } set { m_Controller = value; } }

		public AnimationClip this[string name]
		{
			get { AnimationClip c; return m_overrides.TryGetValue(name, out c) ? c : null; }
			set { m_overrides[name] = value; }
		}
	}
}
