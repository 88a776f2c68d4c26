// Stand-in for the Unity engine's Animator: holds its parameters, speed, controller and the state it was
// told to play (Play/CrossFade); no state machine runs, so states change only by those calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		RuntimeAnimatorController m_Controller;
		float m_speed = 1f;
		bool m_applyRootMotion;
		Dictionary<int, float> m_floats = new Dictionary<int, float>();
		Dictionary<int, int> m_ints = new Dictionary<int, int>();
		Dictionary<int, bool> m_bools = new Dictionary<int, bool>();
		HashSet<int> m_triggers = new HashSet<int>();
		Dictionary<int, AnimatorStateInfo> m_states = new Dictionary<int, AnimatorStateInfo>();

		public RuntimeAnimatorController runtimeAnimatorController { get { return m_Controller; } set { m_Controller = value; } }
		public float speed { get { return m_speed; } set { m_speed = value; } }
		public bool applyRootMotion { get { return m_applyRootMotion; } set { m_applyRootMotion = value; } }
		public int layerCount { get { return 1; } }

		// CRC-32 of the UTF-8 name: the same number every run
		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name ?? ""))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
			}
			return (int)~crc;
		}

		public void SetFloat(string name, float value) { SetFloat(StringToHash(name), value); }
		public void SetFloat(int id, float value) { m_floats[id] = value; }
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
		public void SetFloat(int id, float value, float dampTime, float deltaTime) { SetFloat(id, value); }
		public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
		public float GetFloat(int id) { float v; return m_floats.TryGetValue(id, out v) ? v : 0f; }
		public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
		public void SetInteger(int id, int value) { m_ints[id] = value; }
		public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
		public int GetInteger(int id) { int v; return m_ints.TryGetValue(id, out v) ? v : 0; }
		public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
		public void SetBool(int id, bool value) { m_bools[id] = value; }
		public bool GetBool(string name) { return GetBool(StringToHash(name)); }
		public bool GetBool(int id) { bool v; return m_bools.TryGetValue(id, out v) && v; }
		public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
		public void SetTrigger(int id) { m_triggers.Add(id); }
		public void ResetTrigger(string name) { ResetTrigger(StringToHash(name)); }
		public void ResetTrigger(int id) { m_triggers.Remove(id); }
		// true while a trigger is set and not reset (no state machine consumes it)
		internal bool _IsTriggerSet(int id) { return m_triggers.Contains(id); }

		public void Play(string stateName) { Play(stateName, -1, 0f); }
		public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(_stateHash(stateName), layer, normalizedTime); }
		public void Play(int stateNameHash) { Play(stateNameHash, -1, 0f); }
		public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, 0f); }
		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			AnimatorStateInfo s = new AnimatorStateInfo();
			s.m_NameHash = stateNameHash;
			s.m_NormalizedTime = float.IsInfinity(normalizedTime) ? 0f : normalizedTime;
			m_states[layer < 0 ? 0 : layer] = s;
		}
		public void CrossFade(string stateName, float transitionDuration) { Play(stateName, -1, 0f); }
		public void CrossFade(string stateName, float transitionDuration, int layer) { Play(stateName, layer, 0f); }
		public void CrossFade(int stateNameHash, float transitionDuration) { Play(stateNameHash, -1, 0f); }
		public void CrossFade(int stateNameHash, float transitionDuration, int layer) { Play(stateNameHash, layer, 0f); }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo s;
			return m_states.TryGetValue(layerIndex, out s) ? s : new AnimatorStateInfo();
		}
		// transitions finish at once here
		public bool IsInTransition(int layerIndex) { return false; }
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }

		// "Walk" names the state on the base layer, as Unity reads a name without its layer
		static int _stateHash(string stateName)
		{
			return StringToHash(stateName.IndexOf('.') < 0 ? "Base Layer." + stateName : stateName);
		}
	}
}
