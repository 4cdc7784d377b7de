/*
 * Holds a response built from two repeated CSItem fields, items under tag 1 and extraitems under
 * tag 2, each entry encoded as a nested message; empty lists read back as empty, not null.
 */
namespace tortador
{
	using ProtoBuf;
	using System;
	using System.Collections.Generic;
	
	/// <summary>
	/// 
	/// SCGuildEscortGrabStartRsp
	/// </summary>
	[Serializable, ProtoContract(Name=@"SCGuildEscortGrabStartRsp")]
	public class SCGuildEscortGrabStartRsp : IExtensible
	{
		/// <summary>
		/// Created with the object and never replaced; protobuf-net adds decoded entries to these
		/// lists.
		/// </summary>
		private readonly List<CSItem> _items = new List<CSItem>();
		private readonly List<CSItem> _extraitems = new List<CSItem>();
		private IExtension extensionObject;

		///<summary>
		//get items
		///</summary>
		[ProtoMember(1, Name=@"items", DataFormat = DataFormat.Default)]
		public List<CSItem> items
		{
			get
			{
				return _items;
			}
		}

		///<summary>
		//get extraitems
		///</summary>
		[ProtoMember(2, Name=@"extraitems", DataFormat = DataFormat.Default)]
		public List<CSItem> extraitems
		{
			get
			{
				return _extraitems;
			}
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
