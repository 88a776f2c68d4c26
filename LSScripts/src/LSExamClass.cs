/*
 * Test class behind the CExamInterface cross-bind (CLSExamClassCrossBind.TestExamClassCrossBind).
 */
using System;

namespace LSScripts
{
    public class LSExamClass : CExamInterface
    {
        private string m_name = "LSExamClass";

        public string GetName()
        {
            return m_name;
        }

        public string GetDesc()
        {
            return string.Format("L# script class {0}", m_name);
        }

        public void SetName(string name)
        {
            m_name = name;
        }
    }
}
