// Stand-in for the Unity engine's DeviceType: the kind of device SystemInfo reports.
namespace UnityEngine
{
	public enum DeviceType { Unknown = 0, Handheld = 1, Console = 2, Desktop = 3 }
}
