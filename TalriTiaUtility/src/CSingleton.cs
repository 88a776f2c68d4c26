/*
 * Creates one T per closed generic type the first time Instance is read, using double-checked
 * locking. Activator with nonPublic set to true allows a private constructor.
 */
using System;

namespace TalriTia.Utility
{
    /// <summary>
    /// 单例基类: Instance 首次访问时创建(可调用非公有构造函数)
    /// </summary>
    public class CSingleton<T> where T : class
    {
        private static T m_instance = null;
        private static readonly Object m_lock = new Object();

        public static T Instance
        {
            get
            {
                if (m_instance == null)
                {
                    lock (m_lock)
                    {
                        // Checked again under the lock, so that two threads passing the first
                        // check create only one instance.
                        if (m_instance == null)
                        { m_instance = (T)Activator.CreateInstance(typeof(T), true); }
                    }
                }
                return m_instance;
            }
        }
    }
}
