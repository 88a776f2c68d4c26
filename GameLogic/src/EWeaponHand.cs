// 武器挂在哪只手上
public enum EWeaponHand
{
	/// <summary>
	/// From declaration order, atLeft is 0 and atRight is 1.
	/// </summary>
	atLeft,
	atRight,
}
