// Stand-in for the Unity engine's SystemInfo: plain facts of the machine the program runs on
// (no graphics device exists here, so that one is the null device).
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class SystemInfo
	{
		static string s_deviceId;

		// stable for this machine and user: SHA-1 of the machine and user names, in hex
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_deviceId == null)
				{
					byte[] h = System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
					s_deviceId = Convert.ToHexString(h).ToLowerInvariant();
				}
				return s_deviceId;
			}
		}
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType
		{
			get
			{
				try
				{
					if (File.Exists("/proc/cpuinfo"))
						foreach (string line in File.ReadLines("/proc/cpuinfo"))
							if (line.StartsWith("model name")) return line.Substring(line.IndexOf(':') + 1).Trim();
				}
				catch (Exception) { }
				return RuntimeInformation.ProcessArchitecture.ToString();
			}
		}
		public static string graphicsDeviceName { get { return "Null Device"; } }
	}
}
