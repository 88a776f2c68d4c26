// 点击弹出菜单(MbMUILobbySpring)的选项标记, 数值与 MbMUILobbySpring.EMenuType 一致
public class CChoiceTag
{
	/// <summary>
	/// Each tag copies an EMenuType value as int; the names differ for some: EQUIP_FROM_CONTENT is
	/// E_BUILDING, MAINPLAYER_PUTDOWN is E_UNEQUIP and GM_SPEEDUP is E_RAPIDFIN.
	/// </summary>
	public const int PLANT_TREE			= (int)MbMUILobbySpring.EMenuType.E_PLANTING;
	public const int EQUIP_FROM_CONTENT	= (int)MbMUILobbySpring.EMenuType.E_BUILDING;
	public const int WATERING			= (int)MbMUILobbySpring.EMenuType.E_WATERING;
	public const int HARVEST			= (int)MbMUILobbySpring.EMenuType.E_HARVEST;
	public const int HARVEST_COOLDOWN	= (int)MbMUILobbySpring.EMenuType.E_HARVEST_COOLDOWN;
	public const int CHOPDOWN			= (int)MbMUILobbySpring.EMenuType.E_CHOPDOWN;
	public const int MAINPLAYER_PUTDOWN	= (int)MbMUILobbySpring.EMenuType.E_UNEQUIP;
	public const int GM_SPEEDUP			= (int)MbMUILobbySpring.EMenuType.E_RAPIDFIN;
}
