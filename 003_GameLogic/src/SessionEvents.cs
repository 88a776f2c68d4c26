/*
 * Session events report their type through an overridden GetEventType that returns an
 * ESessionEventType value; the base returns zero. CExampleEventHandler registers ProcessEvent with
 * CSessionEventManager when it is constructed and unregisters it in its finalizer, which runs only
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
		public CExampleEventHandler()
		{
			CSessionEventManager.Instance.RegisterEventHandler( ProcessEvent );
		}

		~CExampleEventHandler()
		{
			CSessionEventManager.Instance.UnregisterEventHandler( ProcessEvent );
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
