// 代码里直接使用的特效编号 (CEffectTable 的 Index)
public class EffectDefine
{
	public const ushort EFT_EFFECT = 3;		// 布置场景物件成功时的特效
}
