/// <summary>
/// 网关发给客户端的场景消息号, 同 GameServer.S2CMSGSCENE.
/// </summary>
public static class EGCMsgDef
{
	/// <summary>
	/// Each constant is the matching GameServer.S2CMSGSCENE value as a ushort, so renumbering that
	/// enum changes these ids with it.
	/// </summary>
	public const ushort EGW2GC_RES_GetEntityScene = (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_GETMAINLIST3;
	public const ushort EGW2GC_RES_BuySceneObject = (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_PURBASEINFO3;
	public const ushort EGW2GC_RES_SelSceneObject = (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_SELLINFO3;
	public const ushort EGW2GC_RES_HarSceneObject = (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_HARINFO3;
	public const ushort EGW2GC_RES_FedSceneObject = (ushort)GameServer.S2CMSGSCENE.S2CMSGSCENE_FEDINFO3;
}
