/*
 * Session event kinds; user-defined values start at 50, so 2–49 are unassigned.
 */
namespace GameLogic
{
	public enum ESessionEventType
	{
		ESESSION_EVENT_UNDEFINED,
		ESESSION_EVENT_EXAMPLE1 = 1,
		ESESSION_EVENT_USER_DEFINE = 50
	}
}
