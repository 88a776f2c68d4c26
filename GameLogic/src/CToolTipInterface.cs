// 提示框脚本的跨域接口
public interface CToolTipInterface
{
	/// <summary>
	/// Implementers receive only this flag, with no position or text.
	/// </summary>
	void C_OnTooltip(bool show);
}
