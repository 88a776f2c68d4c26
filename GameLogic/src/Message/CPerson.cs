/*
 * Sample person record for the protobuf-net demo (MbProtoBufTest): id, name, e-mail and a
 * repeated list of results, written to and read back from StreamingAssets/person.bin.
 */
using System.Collections.Generic;

namespace Message
{
	/// <summary>
	/// Each ProtoMember number is the field tag on the wire, so renumbering breaks reading bytes
	/// written before.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"CPerson")]
	public class CPerson
	{
		private int m_ID;
		/// <summary>
		/// Required, so ID is written even when 0; as a plain varint, a negative ID takes ten
		/// bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int ID
		{
			get { return m_ID; }
			set { m_ID = value; }
		}

		private string m_Name = string.Empty;
		/// <summary>
		/// An empty Name matches DefaultValue and is left out on write; an absent one reads back as
		/// empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"Name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		private string m_Email = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"Email", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Email
		{
			get { return m_Email; }
			set { m_Email = value; }
		}

		/// <summary>
		/// Get-only: reading adds entries to this existing list.
		/// </summary>
		private readonly List<CResult> m_Result = new List<CResult>();
		[global::ProtoBuf.ProtoMember(4, Name=@"Result", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<CResult> Result
		{
			get { return m_Result; }
		}
	}
}
