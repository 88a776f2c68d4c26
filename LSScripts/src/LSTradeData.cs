/*
 * Script-side data of the trade system (CTradeSystem.SystemData): the adverts of the order market.
 */
using System;
using System.Collections.Generic;
using PTBuf;

namespace LSScripts
{
    public class LSTradeData : CSystemDataInterface
    {
        public List<CEntityAdvert> Adverts = new List<CEntityAdvert>();

        public void C_DeInit()
        {
            Adverts.Clear();
        }
    }
}
