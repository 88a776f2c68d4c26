/*
 * One result entry of the demo CPerson record.
 */
namespace Message
{
	[global::ProtoBuf.ProtoContract(Name=@"CResult")]
	public class CResult
	{
		private string m_Title = string.Empty;
		/// <summary>
		/// An empty Title equals the DefaultValue, so it is not written, and an absent Title reads
		/// back as empty.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string Title
		{
			get { return m_Title; }
			set { m_Title = value; }
		}
	}
}
