/// <summary>
/// 消息去向, TCID_UDNG 即 GameServer.TOGATE.ERLANG_CLIENT.
/// </summary>
public enum env_circle_id
{
	TCID_UDNG = (int)GameServer.TOGATE.ERLANG_CLIENT,
}
