/*
 * Provides one shared settings object. The move-control type and the music and sound switches are
 * read from and written to PlayerPrefs on every access, defaulting to screen touch and on. The two
 * volumes live only in memory, start at 0.75 and are not saved.
 */
using UnityEngine;
using TalriTia.Utility;

public class CSystemSettings : TalriTia.Utility.CSingleton<CSystemSettings>
{
	public enum EMoveControlType
	{
		E_SCREENTOUCH,
		E_JOYSTICK,
	}
	
	public EMoveControlType MoveCtrlType
	{
		// A stored integer outside the enum still casts without error.
		get{ return (EMoveControlType)PlayerPrefs.GetInt("MOVECTRL_T", (int)EMoveControlType.E_SCREENTOUCH); }
		set{ PlayerPrefs.SetInt("MOVECTRL_T", (int)value); }
	}
	
	public bool MusicOn
	{
		// Only a stored 1 counts as on, so any other number reads as off.
		get{ return (PlayerPrefs.GetInt("MUSIC_ON", 1) == 1); }
		set{ PlayerPrefs.SetInt("MUSIC_ON", (value ? 1 : 0)); }
	}

	private float m_musicVolume = 0.75f;
	public float MusicVolume
	{
		get{ return m_musicVolume; }
		set{ m_musicVolume = value; }
	}

	public bool SoundOn
	{
		get{ return (PlayerPrefs.GetInt("SOUND_ON", 1) == 1); }
		set{ PlayerPrefs.SetInt("SOUND_ON", (value ? 1 : 0)); }
	}

	private float m_soundVolume = 0.75f;
	public float SoundVolume
	{
		get{ return m_soundVolume; }
		set{ m_soundVolume = value; }
	}
}
