/*
 * Shared constants. TEN_THOUSAND is the base of the per-ten-thousand probabilities in the tables.
 */
namespace BrivaNex.Utility
{
	public static class CDefineDC
	{
		public const int TEN_THOUSAND = 10000;
	}
}
