// 玩家脚本数据的跨域接口 (CPlayer.ScriptData)
public interface CPlayerDataInterface
{
	void C_DeInit();
	/// <summary>
	/// The result is a plain object, so callers must cast it.
	/// </summary>
	object C_GetInstance();
}
