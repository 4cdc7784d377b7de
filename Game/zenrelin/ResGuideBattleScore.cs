/*
 * Protobuf-net messages for guide battle scores: a list message holds ResGuideBattleScore entries,
 * each pairing win_score and tie_score with a nested ResGuideBattleScoreID made of round and job.
 * Unlike the suit buff and tower ID types, this ID type overrides neither Equals nor GetHashCode.
 * Two instances with the same round and job are therefore still different objects to dictionaries
 * and equality checks.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResGuideBattleScoreID")]
	public class ResGuideBattleScoreID : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;

		/// <summary>
		/// Kept in an EvalueInit created with the object; the int property reads and writes its
		/// m_value, the same pattern used by every integer field in this file.
		/// </summary>
		private EvalueInit _round = new EvalueInit();
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"round", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int round
		{
			get { return _round.m_value; }
			set { _round.m_value = value; }
		}

		private EvalueInit _job = new EvalueInit();
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int job
		{
			get { return _job.m_value; }
			set { _job.m_value = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResGuideBattleScore")]
	public class ResGuideBattleScore : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		private EvalueInit _win_score = new EvalueInit();
		/// <summary>
		/// IsRequired makes the serializer write win_score even when it is zero.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"win_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int win_score
		{
			get { return _win_score.m_value; }
			set { _win_score.m_value = value; }
		}

		private EvalueInit _tie_score = new EvalueInit();
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"tie_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int tie_score
		{
			get { return _tie_score.m_value; }
			set { _tie_score.m_value = value; }
		}
		/// <summary>
		/// Declared after the scores but carries tag 1. Protobuf-net identifies fields by tag, so
		/// moving this declaration does not change the data format, but renumbering a tag does.
		/// </summary>
		private ResGuideBattleScoreID _ID;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ResGuideBattleScoreID ID
		{
			get { return _ID; }
			set { _ID = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable,ProtoBuf.ProtoContract(Name=@"ResGuideBattleScoreList")]
	public class ResGuideBattleScoreList : ProtoBuf.IExtensible
	{
		private ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Readonly list with no setter; deserialized entries are appended to it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ResGuideBattleScore> _list = new global::System.Collections.Generic.List<ResGuideBattleScore>();
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ResGuideBattleScore> list
		{
			get { return _list; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
