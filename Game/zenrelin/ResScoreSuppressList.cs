/*
 * A protobuf-net wrapper that carries ResScoreSuppress rows as a repeated tag 1 field, with an
 * extension store for fields it does not recognise.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResScoreSuppressList")]
	public class ResScoreSuppressList : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Readonly and get-only, so protobuf-net fills this list in place, and decoding again into
		/// the same instance appends to it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ResScoreSuppress> _list = new global::System.Collections.Generic.List<ResScoreSuppress>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResScoreSuppress> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
