/// <summary>
/// Holds no state; its only member is a public parameterless constructor doing nothing.
/// </summary>
internal class cs
{
	public cs()
	{
	}
}
