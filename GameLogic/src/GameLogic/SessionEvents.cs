/*
 * Session events report their type through an overridden GetEventType that returns an
 * ESessionEventType value; the base returns zero. CExampleEventHandler registers a forwarder to
 * ProcessEvent that holds the handler only weakly with CSessionEventManager when it is constructed
 * and unregisters it in its finalizer, which runs only
 * when the garbage collector collects the handler.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CSessionEvent
	{
		public virtual int GetEventType()
		{
			return 0;
		}

		public virtual void Reset() {}
	}

	public class CEventExample1 : CSessionEvent
	{
		public int m_intValue;

		public override int GetEventType()
		{
			return (int)ESessionEventType.ESESSION_EVENT_EXAMPLE1;
		}
	}

	public class CExampleEventHandler
	{
		private sealed class CWeakForwarder
		{
			private readonly System.WeakReference m_target;

			public CWeakForwarder(CExampleEventHandler target)
			{
				m_target = new System.WeakReference( target );
			}

			public void Forward(GameLogic.CSessionEvent e)
			{
				var target = m_target.Target as CExampleEventHandler;
				if (target != null)
					target.ProcessEvent( e );
			}
		}

		private readonly CWeakForwarder m_forwarder;

		public CExampleEventHandler()
		{
			m_forwarder = new CWeakForwarder( this );
			CSessionEventManager.Instance.RegisterEventHandler( m_forwarder.Forward );
		}

		~CExampleEventHandler()
		{
			CSessionEventManager.Instance.UnregisterEventHandler( m_forwarder.Forward );
		}

		public void ProcessEvent(GameLogic.CSessionEvent e)
		{
			var eventType = (ESessionEventType)e.GetEventType();

			switch (eventType)
			{
			case ESessionEventType.ESESSION_EVENT_EXAMPLE1:
				{
					CDebugOut.Log( "This is test Event Example 1" );
					break;
				}
			}
		}
	}
}
