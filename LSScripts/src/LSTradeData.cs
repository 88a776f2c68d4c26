/*
 * Script-side data of the trade system (CTradeSystem.SystemData): the adverts of the order market
 * and the deals seen by the deal monitor.
 */
using System;
using System.Collections.Generic;
using PTBuf;

namespace LSScripts
{
    public class LSTradeData : CSystemDataInterface
    {
        public List<CEntityAdvert> Adverts = new List<CEntityAdvert>();
        // 成交记录
        public List<CEntityBooth> Deals = new List<CEntityBooth>();

        public void C_DeInit()
        {
            Adverts.Clear();
            Deals.Clear();
        }
    }
}
