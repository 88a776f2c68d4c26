/// <summary>
/// 系统通道号, 作 ECHO 和处理函数的第二个键; SC_ENTITY 即场景系统 (EFUNC_SCENESYSTEM).
/// </summary>
public static class HeartBeatDefine
{
	public const byte SC_ENTITY = (byte)GameServer.MSGID.MSGSCENE_C;
}
