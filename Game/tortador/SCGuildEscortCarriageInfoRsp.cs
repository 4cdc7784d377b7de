/*
 * Holds a response whose only field is a repeated list of CarriageInfo messages under tag 1; an
 * empty list writes nothing, so it reads back as empty, not null.
 */
namespace tortador
{
	using ProtoBuf;
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// 
	/// SCGuildEscortCarriageInfoRsp
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCGuildEscortCarriageInfoRsp")]
	public class SCGuildEscortCarriageInfoRsp : IExtensible
	{
		/// <summary>
		/// Readonly, so decoding fills this list in place.
		/// </summary>
		private readonly List<CarriageInfo> _infos = new List<CarriageInfo>();
		private IExtension extensionObject;

		///<summary>
		//get infos
		///</summary>
		[ProtoMember(1, Name=@"infos", DataFormat = DataFormat.Default)]
		public List<CarriageInfo> infos
		{
			get
			{
				return _infos;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
