/*
 * Defines the entity base: an owner, a scene object, a 64-bit instance ID and a 16-bit template
 * ID. The generic subclass adds a typed template and attribute and fills both, so subclasses start
 * with non-null placeholders that their Initialize methods replace.
 */
using System;
using UnityEngine;

namespace GameLogic
{
    public class CEntity
    {
        private CEntity m_Owner = null;
        public CEntity Owner { get { return m_Owner; } set { m_Owner = value; } }

        private GameObject m_gameObject = null;
        public GameObject gameObject { get { return m_gameObject; } set { m_gameObject = value; } }

        private UInt64 m_instID = 0;
        public UInt64 InstID { get { return m_instID; } set { m_instID = value; } }
        private UInt16 m_tmplID = 0;
        public UInt16 TmplID { get { return m_tmplID; } set { m_tmplID = value; } } // 本类型实体的模板ID
    }

    public class CEntity<TEMPLATE, ATTRIBUTE> : CEntity
    {
        private TEMPLATE m_template = default(TEMPLATE);
        public TEMPLATE Template { get { return m_template; } set { m_template = value; } } // 本类型实体的模板

        private ATTRIBUTE m_attribute = default(ATTRIBUTE);
        public ATTRIBUTE Attribute { get { return m_attribute; } set { m_attribute = value; } } // 本类型实体的属性

        public CEntity()
        {
            // Passing true lets Activator use a non-public parameterless constructor; a type
            // argument without any parameterless constructor makes construction throw.
            m_template = (TEMPLATE)Activator.CreateInstance(typeof(TEMPLATE), true);
            m_attribute = (ATTRIBUTE)Activator.CreateInstance(typeof(ATTRIBUTE), true);
        }
    }
}
