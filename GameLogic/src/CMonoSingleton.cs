/*
 * MInstance returns the T registered in Awake or found in the scene, or else creates a GameObject
 * holding T and calls Init on that new one only. Quitting clears the reference.
 */
using UnityEngine;

public abstract class CMonoSingleton<T> : MonoBehaviour where T : CMonoSingleton<T>{
	private static T m_instance;
	public static T MInstance{
		get{
			if(m_instance == null)
			{
				m_instance = FindObjectOfType(typeof(T)) as T;
				if(m_instance == null)
				{
					m_instance = new GameObject("Singleton of " + typeof(T).ToString(), typeof(T)).GetComponent<T>();					
					m_instance.Init();
				}
			}
			return m_instance;
		}
	}
	
	void Awake(){
		if(m_instance == null)
		{
			m_instance = this as T;		
		}
	}

	public virtual void Init(){ 
	}
	
	void OnApplicationQuit(){
		m_instance = null;
	}

}
