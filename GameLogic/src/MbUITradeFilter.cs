using UnityEngine;

/// <summary>
/// 交易各类型标签页过滤
/// </summary>
public class MbUITradeFilter : MonoBehaviour
{
    /// <summary>
    /// 标签页类型
    /// </summary>
    public enum EUITypeFilter
    {
        /// <summary>
        /// 摊位市场
        /// </summary>
        E_BOOTH_MARKET,

        /// <summary>
        /// 订单市场
        /// </summary>
        E_ORDER_MARKET
    }

    /// <summary>
    /// 当前视图标签页类型
    /// </summary>
    public EUITypeFilter m_StoreFilter = EUITypeFilter.E_BOOTH_MARKET;
}
