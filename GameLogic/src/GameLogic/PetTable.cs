/*
 * CPet follows the CItem pattern. Initialize looks up a CPetTmpl in CPetTable, copies its ID into
 * TmplID and into a new CPetAttr, and stores the template. An ID with no template returns early
 * and leaves the placeholder template and attribute made by the base constructor. CPetBag owns one
 * queue of pets, exposed without a setter.
 */
using System;
using BrivaNex.Utility;

namespace GameLogic
{
    public class CPet : CEntity<CPetTmpl, CPetAttr>
    {
        public CPet()
        {

        }

        public void Initialize(UInt16 tmplID)
        {
            CPetTmpl Tmpl = CPetTable.Instance.GetTmpl(tmplID);
            if (Tmpl == null)
            {
                return;
            }

            TmplID = Tmpl.ID;
            Template = Tmpl;

            Attribute = new CPetAttr();
            Attribute.Initialize(Tmpl);
        }
    }

    public class CPetAttr
    {
        private UInt16 m_ID = 0;

        public CPetAttr()
        {

        }
        protected UInt16 ItemID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public void Initialize(CPetTmpl tmpl)
        {
            if (tmpl == null)
            {
                return;
            }

            m_ID = tmpl.ID;
        }
    }

    public class CPetBag
    {
        private TalriTia.Utility.CQueue<CPet> m_quePets = new TalriTia.Utility.CQueue<CPet>();

        public TalriTia.Utility.CQueue<CPet> Pets
        {
            get { return m_quePets; }
        }
    }

	public class CPetTmpl
	{
		public UInt16 ID;
		public Byte Type;
		public String Name = "";
	}
}
