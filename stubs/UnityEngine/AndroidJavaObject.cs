// Stand-in for the Unity engine's AndroidJavaObject: the Java bridge on a machine with no Java side.
// It holds only its class name: calls do nothing, Call<T>/GetStatic<T> give default values, and a field
// or result of a Java object type gives another such empty object.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		string m_className;

		public AndroidJavaObject(string className, params object[] args) { m_className = className; }

		public void Call(string methodName, params object[] args) { }
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { return _none<ReturnType>(methodName); }
		public FieldType GetStatic<FieldType>(string fieldName) { return _none<FieldType>(fieldName); }
		public void Dispose() { }

		T _none<T>(string member)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(m_className + "." + member);
			if (typeof(T) == typeof(AndroidJavaClass)) return (T)(object)new AndroidJavaClass(m_className + "." + member);
			return default(T);
		}
	}
}
