/*
 * A protobuf-net wrapper whose only field is a repeated list of ResAvatarUpgradeItem messages
 * under tag 1, plus the extension store for fields it does not recognise.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResAvatarUpgradeList")]
	public class ResAvatarUpgradeList : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Get-only and readonly, so protobuf-net adds decoded items to this existing list;
		/// deserializing into an instance that already has items appends to them instead of
		/// replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ResAvatarUpgradeItem> _list = new global::System.Collections.Generic.List<ResAvatarUpgradeItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResAvatarUpgradeItem> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
