/*
 * Holds the byte-sized item enums. In EItemType several names share one value, so a switch cannot
 * list an alias and its base as separate cases.
 */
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
			IT_FUNCTION,
			EIT_PLANT_SEED = IT_TREES,		// 树苗(植物), 与 CEntityEnum.ECreatureCate.E_PLANT 同值
			EIT_PLANT_CROP = IT_CROPS,		// 作物, 同 E_CROP
			EIT_PLANT = IT_CROPS,
			EIT_PERSONAL_ANIMAL = IT_ANIMALS,	// 动物, 同 E_ANIMAL
			EIT_CREATURE = IT_ANIMALS,
			EIT_MATERIAL = IT_PRODUCT,
			EIT_EQUIPMENT = IT_FUNCTION,	// 工具装备, Value1 为 EEquipmentType
			/// <summary>
			/// This follows the alias IT_FUNCTION (6), so it is 7 and EIT_CANT_SEC is 8.
			/// </summary>
			EIT_PUBLIC,
			EIT_CANT_SEC
		}

		public enum EItemUseType : byte
		{
			IUT_UNKNOWN,
			IUT_BREED,
			IUT_USE,
			IUT_NOUSE,
			IUT_EXP_GAIN	// 获得即加经验(Value1)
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
