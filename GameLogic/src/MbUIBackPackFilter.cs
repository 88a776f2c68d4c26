/*
 * Tags a filter button with the store filter it selects.
 */
using UnityEngine;

public class MbUIBackPackFilter : MonoBehaviour
{
    public EUIStoreFilter m_StoreFilter;

    public enum EUIStoreFilter
    {
        E_PLANT = 0,
        E_ANIMAL = 1,
        E_EQUIPMENT = 2,
        E_UNDEF2 = 3,
    }
}
