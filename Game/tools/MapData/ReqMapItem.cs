/*
 * Defines the protobuf-net contracts for a map. ReqMap holds a scene name, camera placement, a
 * monster refresh interval, a list of plot ids and a list of ReqMapItem entries. Each ReqMapItem
 * describes one placed point with its transform, music settings and trap or trigger data. Both
 * classes are plain property bags that protobuf-net reads and writes by the numeric tags in their
 * ProtoMember attributes, so those tags, not the property names or declaration order, define the
 * wire layout. ReqVector3 and CPortalData values are nested as length-prefixed sub-messages, and
 * unknown fields met while reading are kept in each object's extension storage.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using System.ComponentModel;

namespace tools.MapData
{
	/// <summary>
	/// One entry of ReqMap.m_mapItemList. Tags 1 to 14 are required and are written even when they
	/// hold zero or false. Tags 15 to 23 are optional and are skipped on write when they equal the
	/// value named in their DefaultValue attribute.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqMapItem")]
	public class ReqMapItem : global::ProtoBuf.IExtensible
	{
		
		private int _m_pointType;
		/// <summary>
		/// TwosComplement writes the int as a varint. A small non-negative value such as 3 takes
		/// one byte after the key, while any negative value takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_pointType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_pointType
		{
			get { return _m_pointType; }
			set { _m_pointType = value; }
		}
		private int _m_id;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"m_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_id
		{
			get { return _m_id; }
			set { _m_id = value; }
		}
		private int _m_level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"m_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_level
		{
			get { return _m_level; }
			set { _m_level = value; }
		}
		private float _m_areaRedius;
		/// <summary>
		/// FixedSize stores the float as four bytes whatever its value, so 0.5 and 1000.0 cost the
		/// same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"m_areaRedius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float m_areaRedius
		{
			get { return _m_areaRedius; }
			set { _m_areaRedius = value; }
		}
		private ReqVector3 _m_position;
		/// <summary>
		/// ReqVector3 is embedded as a length-prefixed sub-message under tag 5. Tags 6 and 7 below
		/// are encoded the same way.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"m_position", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ReqVector3 m_position
		{
			get { return _m_position; }
			set { _m_position = value; }
		}
		private ReqVector3 _m_scale;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"m_scale", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ReqVector3 m_scale
		{
			get { return _m_scale; }
			set { _m_scale = value; }
		}
		private ReqVector3 _m_rotation;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"m_rotation", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ReqVector3 m_rotation
		{
			get { return _m_rotation; }
			set { _m_rotation = value; }
		}
		private int _m_pass;
		/// <summary>
		/// Required varint: a value of 0 is still written, costing two bytes with its tag-8 key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"m_pass", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_pass
		{
			get { return _m_pass; }
			set { _m_pass = value; }
		}
		private int _m_batch;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"m_batch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_batch
		{
			get { return _m_batch; }
			set { _m_batch = value; }
		}
		private float _m_musicVolumn;
		/// <summary>
		/// Four fixed bytes under tag 10. Being required, a volume of 0 is still sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"m_musicVolumn", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float m_musicVolumn
		{
			get { return _m_musicVolumn; }
			set { _m_musicVolumn = value; }
		}
		private bool _m_musicIsLoop;
		/// <summary>
		/// A required bool is always written as a varint 0 or 1, so both false and true cost two
		/// bytes here.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"m_musicIsLoop", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool m_musicIsLoop
		{
			get { return _m_musicIsLoop; }
			set { _m_musicIsLoop = value; }
		}
		private bool _m_musicPlayOnAwake;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"m_musicPlayOnAwake", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool m_musicPlayOnAwake
		{
			get { return _m_musicPlayOnAwake; }
			set { _m_musicPlayOnAwake = value; }
		}
		private string _m_musicName;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"m_musicName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string m_musicName
		{
			get { return _m_musicName; }
			set { _m_musicName = value; }
		}
		private int _m_GameType;
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"m_GameType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_GameType
		{
			get { return _m_GameType; }
			set { _m_GameType = value; }
		}
		private int _m_willChat;
		/// <summary>
		/// Optional: when the value equals its DefaultValue of 0 nothing is written, and a message
		/// without tag 15 leaves the field at its zero initializer, so 0 and absent read back the
		/// same.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"m_willChat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int m_willChat
		{
			get { return _m_willChat; }
			set { _m_willChat = value; }
		}
		private int _m_cutSceneBatch;
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"m_cutSceneBatch", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int m_cutSceneBatch
		{
			get { return _m_cutSceneBatch; }
			set { _m_cutSceneBatch = value; }
		}
		private CPortalData _m_portalData;
		/// <summary>
		/// Optional sub-message: a null value matches DefaultValue(null) and is omitted, so a
		/// reader sees null whenever tag 17 is absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"m_portalData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public CPortalData m_portalData
		{
			get { return _m_portalData; }
			set { _m_portalData = value; }
		}
		/// <summary>
		/// The -1 initializer must stay equal to the DefaultValue below. protobuf-net omits the
		/// field when it holds -1 and leaves the field untouched when tag 18 is missing, so the
		/// initializer is what a reader gets. If the initializer were 0 while DefaultValue stayed
		/// -1, a value of -1 would be skipped on write and read back as 0.
		/// </summary>
		private int _m_trapType = -1;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"m_trapType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(-1)]
		public int m_trapType
		{
			get { return _m_trapType; }
			set { _m_trapType = value; }
		}
		private float _m_trapAttackIntervalTime;
		/// <summary>
		/// Optional four-byte float; 0 is not written and an absent tag 19 reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"m_trapAttackIntervalTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		[global::System.ComponentModel.DefaultValue(default(float))]
		public float m_trapAttackIntervalTime
		{
			get { return _m_trapAttackIntervalTime; }
			set { _m_trapAttackIntervalTime = value; }
		}
		private int _m_trapColliderTriggerId;
		[global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"m_trapColliderTriggerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int m_trapColliderTriggerId
		{
			get { return _m_trapColliderTriggerId; }
			set { _m_trapColliderTriggerId = value; }
		}
		private bool _m_isTrapTriggerEnd;
		[global::ProtoBuf.ProtoMember(21, IsRequired = false, Name = @"m_isTrapTriggerEnd", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool m_isTrapTriggerEnd
		{
			get { return _m_isTrapTriggerEnd; }
			set { _m_isTrapTriggerEnd = value; }
		}
		/// <summary>
		/// Same -1 pairing as m_trapType: a trigger type of -1 is left off the wire and restored
		/// from this initializer on read.
		/// </summary>
		private int _m_triggerType = -1;
		[global::ProtoBuf.ProtoMember(22, IsRequired = false, Name = @"m_triggerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(-1)]
		public int m_triggerType
		{
			get { return _m_triggerType; }
			set { _m_triggerType = value; }
		}
		/// <summary>
		/// Same -1 pairing again. Any other value, including 0, is written as a varint under tag
		/// 23.
		/// </summary>
		private int _m_triggerTime = -1;
		[global::ProtoBuf.ProtoMember(23, IsRequired = false, Name = @"m_triggerTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(-1)]
		public int m_triggerTime
		{
			get { return _m_triggerTime; }
			set { _m_triggerTime = value; }
		}
		/// <summary>
		/// Holds fields whose tags this class does not declare. It stays null until the serializer
		/// first needs it, and lets such fields survive a read-then-write cycle.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Explicit IExtensible member called by protobuf-net. The helper creates the storage only
		/// when createIfMissing is true and otherwise can return null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Top-level map message. Its two lists have no setter, so deserialization adds items into the
	/// lists created here; reading into an object that already has items appends rather than
	/// replaces.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqMap")]
	public class ReqMap : global::ProtoBuf.IExtensible
	{
		
		private string _m_sceneName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"m_sceneName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string m_sceneName
		{
			get { return _m_sceneName; }
			set { _m_sceneName = value; }
		}
		/// <summary>
		/// Repeated field: each ReqMapItem is written as its own tag-2 sub-message in list order,
		/// and an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ReqMapItem> _m_mapItemList = new global::System.Collections.Generic.List<ReqMapItem>();
		[global::ProtoBuf.ProtoMember(2, Name = @"m_mapItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ReqMapItem> m_mapItemList
		{
			get { return _m_mapItemList; }
		}
  		
		private int _m_GameType;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"m_GameType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int m_GameType
		{
			get { return _m_GameType; }
			set { _m_GameType = value; }
		}
		private ReqVector3 _m_CameraPosition;
		/// <summary>
		/// Required sub-message for the camera position; the Euler angles under tag 5 follow the
		/// same encoding.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"m_CameraPosition", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ReqVector3 m_CameraPosition
		{
			get { return _m_CameraPosition; }
			set { _m_CameraPosition = value; }
		}
		private ReqVector3 _m_CameraEulerAngles;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"m_CameraEulerAngles", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public ReqVector3 m_CameraEulerAngles
		{
			get { return _m_CameraEulerAngles; }
			set { _m_CameraEulerAngles = value; }
		}
		private float _m_refreshMonsterInterval;
		/// <summary>
		/// Required float in four fixed bytes; a zero interval is still written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"m_refreshMonsterInterval", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float m_refreshMonsterInterval
		{
			get { return _m_refreshMonsterInterval; }
			set { _m_refreshMonsterInterval = value; }
		}
		/// <summary>
		/// Not packed, so each plot id carries its own tag-7 key before its varint. For example,
		/// ids 5 and 9 cost two bytes each, four in total.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _m_plotID = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(7, Name = @"m_plotID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> m_plotID
		{
			get { return _m_plotID; }
		}
  		
		/// <summary>
		/// Extension storage for unknown fields, created lazily as in ReqMapItem.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
