// Stand-in for the Unity engine's legacy Animation: holds its clips and which one plays; nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		AnimationClip m_Clip;
		WrapMode m_WrapMode;
		bool m_PlayAutomatically = true;
		List<AnimationClip> m_clips = new List<AnimationClip>();
		string m_playing;

		public AnimationClip clip { get { return m_Clip; } set { m_Clip = value; } }
		public WrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }
		public bool playAutomatically { get { return m_PlayAutomatically; } set { m_PlayAutomatically = value; } }
		public bool isPlaying { get { return m_playing != null; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			if (clip == null) return;
			clip.name = newName;
			m_clips.Add(clip);
		}
		public AnimationClip GetClip(string name) { return m_clips.Find(c => c != null && c.name == name); }
		public int GetClipCount() { return m_clips.Count; }

		public bool Play() { return m_Clip != null && Play(m_Clip.name); }
		public bool Play(string animation)
		{
			if (GetClip(animation) == null && (m_Clip == null || m_Clip.name != animation)) return false;
			m_playing = animation;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
		public bool IsPlaying(string name) { return m_playing == name; }
		public void Stop() { m_playing = null; }
		public void Stop(string name) { if (m_playing == name) m_playing = null; }
	}
}
