/*
 * Session event hub: systems register a handler for every CSessionEvent and SendEvent hands each
 * event at once to all handlers, in the order they registered. A handler may register or
 * unregister handlers while an event is being handed out; one unregistered then is not called.
 */
using System;
using System.Collections.Generic;
using TalriTia.Utility;

namespace GameLogic
{
	public class CSessionEventManager : CSingleton<CSessionEventManager>
	{
		private List<Action<CSessionEvent>> m_handlers = new List<Action<CSessionEvent>>();

		public void RegisterEventHandler(Action<CSessionEvent> handler)
		{
			if (handler == null || m_handlers.Contains(handler))
				return;

			m_handlers.Add(handler);
		}

		public void UnregisterEventHandler(Action<CSessionEvent> handler)
		{
			m_handlers.Remove(handler);
		}

		public void SendEvent(CSessionEvent evt)
		{
			// 分发时可能有处理函数注册/注销, 先拷贝一份
			Action<CSessionEvent>[] handlers = m_handlers.ToArray();
			foreach (Action<CSessionEvent> handler in handlers)
			{
				if (m_handlers.Contains(handler))
					handler(evt);
			}
		}
	}
}
