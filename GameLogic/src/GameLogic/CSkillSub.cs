/*
 * Holds one effect entry of a skill as properties over private fields, each a direct pass-through
 * with no validation or range check. TargetRandom starts true and SkillValue starts as a new
 * CSkillValue created for each instance. All other fields start at zero.
 */
using System;

namespace GameLogic
{
	public class CSkillSub
	{
		private byte m_Effect;

		private byte m_Camp;

		private byte m_Target;

		/// <summary>
		/// Stored as int, not byte like the other target fields, so it can hold values outside
		/// 0–255.
		/// </summary>
		private int m_TargetDetails;

		private byte m_TargetNumber;

		/// <summary>
		/// Defaults to true, matching TargetRandom1–3 in CSkillTmpl.
		/// </summary>
		private bool m_TargetRandom = true;

		private byte m_Range;

		private byte m_Repeat;

		private CSkillValue m_SkillValue = new CSkillValue();

		public CSkillSub()
		{
		}

		public byte Effect
		{
			get
			{
				return this.m_Effect;
			}
			set
			{
				this.m_Effect = value;
			}
		}

		public byte Camp
		{
			get
			{
				return this.m_Camp;
			}
			set
			{
				this.m_Camp = value;
			}
		}

		public byte Target
		{
			get
			{
				return this.m_Target;
			}
			set
			{
				this.m_Target = value;
			}
		}

		public int TargetDetails
		{
			get
			{
				return this.m_TargetDetails;
			}
			set
			{
				this.m_TargetDetails = value;
			}
		}

		public byte TargetNumber
		{
			get
			{
				return this.m_TargetNumber;
			}
			set
			{
				this.m_TargetNumber = value;
			}
		}

		public bool TargetRandom
		{
			get
			{
				return this.m_TargetRandom;
			}
			set
			{
				this.m_TargetRandom = value;
			}
		}

		public byte Range
		{
			get
			{
				return this.m_Range;
			}
			set
			{
				this.m_Range = value;
			}
		}

		public byte Repeat
		{
			get
			{
				return this.m_Repeat;
			}
			set
			{
				this.m_Repeat = value;
			}
		}

		public CSkillValue SkillValue
		{
			get
			{
				return this.m_SkillValue;
			}
			set
			{
				this.m_SkillValue = value;
			}
		}
	}
}
