/*
 * CItemAttr copies an item template's Index into its protected ItemID and ignores a null template.
 * CItemBag exposes one CStatsNum<UInt16> instance through a getter-only property.
 */
using System;
using TalriTia.Utility;
using UnityEngine;

namespace GameLogic
{
    public class CItemAttr
    {
        private UInt16 m_ID = 0;
        protected UInt16 ItemID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }
        public void Initialize(CItemTmpl tmpl)
        {
            if (tmpl == null)
            {
                return;
            }

            m_ID = tmpl.Index;
        }
    }

    public class CItemBag
    {
        private CStatsNum<UInt16> m_ItemNums = new CStatsNum<UInt16>();

        public CStatsNum<UInt16> ItemNums
        {
            get { return m_ItemNums; }
        }
    }
}
