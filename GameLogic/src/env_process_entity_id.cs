/// <summary>
/// 角色信息系统的通道号 (EFUNC_ENTITYSYSTEM), 同 GameServer.MSGID.MSGENTITYSIMPLEINFO_C / MSGSYSTEMTIME_C.
/// </summary>
public enum env_process_entity_id
{
	TMID_CS_ENTITY = (int)GameServer.MSGID.MSGENTITYSIMPLEINFO_C,
}
