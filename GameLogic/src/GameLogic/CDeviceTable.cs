/*
 * Device.csv 读进来的 CDeviceTmpl, 以第一列 (Index) 为键.
 */
using BrivaNex.Utility;

namespace GameLogic
{
	public class CDeviceTable : CTable<CDeviceTable, ushort, CDeviceTmpl> {}
}
