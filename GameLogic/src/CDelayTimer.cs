/*
 * Repeating millisecond timer that holds its next expiry as a CRealTime. Once that moment is
 * reached, IsExpire reschedules to the checked time plus the delay: with delay 500 and expiry
 * 1000, a check at 1200 sets the next expiry to 1700.
 */
using TalriTia.Utility;

public class CDelayTimer {
	int m_delay;
	CRealTime m_realTime;
	public CDelayTimer(int delay){
		m_delay = delay;
		m_realTime = new CRealTime(delay);
	}
	public CDelayTimer(int delay, CRealTime rt){
		m_delay = delay;
		m_realTime = new CRealTime(rt);
		m_realTime.DelayMilliseconds(delay);
	}
	public void Reset(int delay, CRealTime ct){
		m_delay = delay;
		m_realTime = new CRealTime(ct);
		m_realTime.DelayMilliseconds(delay);
	}
	public void Next(CRealTime ct) {
		m_realTime = new CRealTime(ct);
		m_realTime.DelayMilliseconds(m_delay);
	}
	public long GetExpireTimeInMS() {
		return m_realTime.GetMilliseconds();
	}
	public bool IsExpire(CRealTime ct) {
		if (m_realTime <= ct)
		{
			m_realTime = new CRealTime(ct);
			m_realTime.DelayMilliseconds(m_delay);
			return true;
		}
		return false;
	}

}
