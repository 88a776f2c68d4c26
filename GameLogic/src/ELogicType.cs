/// <summary>
/// 消息来源类型, 作处理函数的第一个键; GW2GC 即 GameServer.TOGATE.ERLANG_CLIENT.
/// </summary>
public enum ELogicType
{
	GW2GC = (int)GameServer.TOGATE.ERLANG_CLIENT,
}
