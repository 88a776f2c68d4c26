/*
 * Holds four signed 32-bit balances, bound and free variants of ingot and gold, each starting at
 * zero. The setters accept any Int32, negative values included, so range checks and overflow
 * handling rest with the code that changes them.
 */
using System;
using TalriTia.Utility;
using UnityEngine;

namespace GameLogic
{
    public class CMoney
    {
        private Int32 m_BindingIngot = 0;
        public Int32 BindingIngot
        {
            get { return m_BindingIngot; }
            set { m_BindingIngot = value; }
        }

        private Int32 m_FreedomIngot = 0;
        public Int32 FreedomIngot
        {
            get { return m_FreedomIngot; }
            set { m_FreedomIngot = value; }
        }

        private Int32 m_BindingGold = 0;
        public Int32 BindingGold
        {
            get { return m_BindingGold; }
            set { m_BindingGold = value; }
        }

        private Int32 m_FreedomGold = 0;
        public Int32 FreedomGold
        {
            get { return m_FreedomGold; }
            set { m_FreedomGold = value; }
        }
    }
}
