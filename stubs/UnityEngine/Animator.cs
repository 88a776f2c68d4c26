// Stand-in for the Unity engine's Animator: holds its speed and controller; no state machine runs.
namespace UnityEngine
{
	public class Animator : Behaviour
	{
		RuntimeAnimatorController m_Controller;
		float m_speed = 1f;

		public RuntimeAnimatorController runtimeAnimatorController { get { return m_Controller; } set { m_Controller = value; } }
		public float speed { get { return m_speed; } set { m_speed = value; } }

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

		public void SetFloat(int id, float value) { }
		public void SetTrigger(int id) { }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
		// transitions finish at once here
		public bool IsInTransition(int layerIndex) { return false; }
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(); }
	}
}
