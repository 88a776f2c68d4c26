/*
 * Keeps the player's core attributes behind setters that raise one shared dirty flag on every
 * assignment, even when the value is the same. That single flag covers all changes made since
 * ResetDirtyFlag was last called. Initialize copies the template ID straight into the field, and
 * the GuideProgress setter does not touch the flag.
 */
using System;
using TalriTia.Utility;
using UnityEngine;

namespace GameLogic
{
    public class CPlayerAttr
    {
        /// <summary>
        /// Every setter except GuideProgress sets this to true, and only ResetDirtyFlag clears it.
        /// For example, setting Coin to 100 and then Level to 5 leaves one true flag, not two
        /// change records.
        /// </summary>
        private bool m_attrDirty = false;

        private UInt16 m_ID = 0;
        protected UInt16 ItemID
        {
            get { return m_ID; }
            set { m_ID = value; m_attrDirty = true; }
        } // 物品模板ID

        private Byte m_Level = 0;
        public Byte Level
        {
            get { return m_Level; }
            set { m_Level = value; m_attrDirty = true; }
        }//玩家的等级

        private Byte m_vipLevel = 0;
        public Byte VipLevel
        {
            get { return m_vipLevel; }
            set { m_vipLevel = value; m_attrDirty = true; }
        } // vip等级

        private Int32 m_Exp = 0;
        public Int32 Exp
        {
            get { return m_Exp; }
            set { m_Exp = value; m_attrDirty = true; }
        } // 经验值

        private Int32 m_Coin = 0;
        public Int32 Coin
        {
            get { return m_Coin; }
            set { m_Coin = value; m_attrDirty = true; }
        } // 铜币

        private Int32 m_Diamond = 0;
        public Int32 Diamond
        {
            get { return m_Diamond; }
            set { m_Diamond = value; m_attrDirty = true; }
        } // 钻石

        /// <summary>
        /// Energy and Stamina are UInt16, so each ranges from 0 to 65535.
        /// </summary>
        private UInt16 m_Energy = 0;
        public UInt16 Energy
        {
            get { return m_Energy; }
            set { m_Energy = value; m_attrDirty = true; }
        } //活力值

        private UInt16 m_Stamina = 0;
        public UInt16 Stamina
        {
            get { return m_Stamina; }
            set { m_Stamina = value; m_attrDirty = true; }
        }//体力值

        private Byte m_boothNum = 0;
        public Byte BoothNum
        {
            get { return m_boothNum; }
            set { m_boothNum = value; m_attrDirty = true; }
        } //摊位个数

        private String m_endCDTime = "";
        public String EndCDTime
        {
            get { return m_endCDTime; }
            set { m_endCDTime = value; m_attrDirty = true; }
        } // CD时间

        private String m_guideProgress = "";
        public String GuideProgress
        {
            get { return m_guideProgress; }
            set { m_guideProgress = value; }
        }//玩家的引导进度

        /// <summary>
        /// A null template leaves the ID unchanged; writing m_ID directly means initializing does
        /// not mark the attributes dirty.
        /// </summary>
        public void Initialize(CPlayerTmpl tmpl)
        {
            if (tmpl == null)
            {
                return;
            }

            m_ID = tmpl.ID;
        }

        public void ResetDirtyFlag()
        {
            m_attrDirty = false;
        }
    }
}
