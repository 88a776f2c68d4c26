namespace GameLogic
{
	public class CItemEnum
	{
		public enum EItemType : byte
		{
			IT_UNKNOWN,
			IT_TREES,
			IT_CROPS,
			IT_ANIMALS,
			IT_PRODUCT,
			IT_SECPRODUCT,
			IT_FUNCTION
		}

		public enum EItemUseType : byte
		{
			IUT_UNKNOWN,
			IUT_BREED,
			IUT_USE,
			IUT_NOUSE
		}

		public enum EMoneyType : byte
		{
			EMT_UNKNOWN,
			EMT_COIN,
			EMT_DIAMOND
		}

		public enum EEquipmentType : byte
		{
			ET_UNKNOWN,
			ET_FELL,
			ET_DIG,
			ET_FISH
		}
	}
}
