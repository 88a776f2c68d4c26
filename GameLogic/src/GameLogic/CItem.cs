/*
 * Looks the template up in CItemTable, then sets TmplID, Template and a fresh CItemAttr from it;
 * an unknown ID changes nothing.
 */
using System;

namespace GameLogic
{
    public class CItem : CEntity<CItemTmpl, CItemAttr>
    {
        public CItem()
        {

        }

        public void Initialize(UInt16 tmplID)
        {
            CItemTmpl Tmpl = CItemTable.Instance.GetTmpl(tmplID);
            if (Tmpl == null)
            {
                return;
            }

            TmplID = Tmpl.Index;
            Template = Tmpl;

            Attribute = new CItemAttr();
            Attribute.Initialize(Tmpl);
        }
    }
}
