#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;
using System;
using System.Collections.Generic;

namespace tortador
{
	#region Messages
	[global::System.Serializable, pb::ProtoContract(Name=@"CSTeamPVEReady")]
	public partial class CSTeamPVEReady : pb::IExtensible
	{
		/// <summary>
		/// Tag 1 is what identifies this value on the wire. Renaming the property is harmless, but
		/// renumbering it breaks exchange with any peer built from the same schema.
		/// </summary>
		private int _teamID;
		/// <summary>
		/// IsRequired makes protobuf-net write the field even when it is 0. TwosComplement is a
		/// plain varint, so 1 costs one byte and any negative value, for example -1, costs ten.
		/// </summary>
		[pb::ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = pb::DataFormat.TwosComplement)]
		public int teamID
		{
			get { return _teamID; }
			set { _teamID = value; }
		}
		private int _status;
		[pb::ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = pb::DataFormat.TwosComplement)]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		/// <summary>
		/// Storage for fields read from the wire whose tags this class does not declare. They
		/// survive a read-then-write round trip, so a peer with a newer schema does not lose data
		/// through this type.
		/// </summary>
		private pb::IExtension extensionObject;
		/// <summary>
		/// Explicit interface implementation, so it is hidden from the class's public members. With
		/// createIfMissing false it returns null when nothing is stored; with true it allocates the
		/// store on first use through the shared ref field.
		/// </summary>
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"CSTeamPVEStart")]
	public partial class CSTeamPVEStart : pb::IExtensible
	{
		private int _teamID;
		[pb::ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = pb::DataFormat.TwosComplement)]
		public int teamID
		{
			get { return _teamID; }
			set { _teamID = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"SCTeamPVEStart")]
	public partial class SCTeamPVEStart : pb::IExtensible
	{
		private int _teamID;
		[pb::ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = pb::DataFormat.TwosComplement)]
		public int teamID
		{
			get { return _teamID; }
			set { _teamID = value; }
		}
		/// <summary>
		/// The list is created with the object and has no setter, so the deserializer appends into
		/// this instance and callers never see null. Reading into an already filled instance adds
		/// entries rather than replacing them.
		/// </summary>
		private readonly List<TeamPVETask> _task = new List<TeamPVETask>();
		/// <summary>
		/// Repeated field with no IsRequired: each TeamPVETask is written as its own
		/// length-delimited sub-message under tag 2. An empty list writes nothing, so a reader
		/// cannot tell an empty list from an absent one.
		/// </summary>
		[pb::ProtoMember(2, Name=@"task", DataFormat = pb::DataFormat.Default)]
		public List<TeamPVETask> task
		{
			get { return _task; }
		}
  
		/// <summary>
		/// Sent as a varint and not interpreted anywhere in these types.
		/// </summary>
		private long _stime;
		[pb::ProtoMember(3, IsRequired = true, Name=@"stime", DataFormat = pb::DataFormat.TwosComplement)]
		public long stime
		{
			get { return _stime; }
			set { _stime = value; }
		}
		private long _screen;
		[pb::ProtoMember(4, IsRequired = true, Name=@"screen", DataFormat = pb::DataFormat.TwosComplement)]
		public long screen
		{
			get { return _screen; }
			set { _screen = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"CSTeamPVELock")]
	public partial class CSTeamPVELock : pb::IExtensible
	{
		private int _teamID;
		[pb::ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = pb::DataFormat.TwosComplement)]
		public int teamID
		{
			get { return _teamID; }
			set { _teamID = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"SCTeamPVELock")]
	public partial class SCTeamPVELock : pb::IExtensible
	{
		private int _teamID;
		[pb::ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = pb::DataFormat.TwosComplement)]
		public int teamID
		{
			get { return _teamID; }
			set { _teamID = value; }
		}
		/// <summary>
		/// Sent as an ordinary varint like the other ints. Because it is required, a value of 0
		/// still appears on the wire.
		/// </summary>
		private int _passwd;
		[pb::ProtoMember(2, IsRequired = true, Name=@"passwd", DataFormat = pb::DataFormat.TwosComplement)]
		public int passwd
		{
			get { return _passwd; }
			set { _passwd = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"CSTeamPVEUnlock")]
	public partial class CSTeamPVEUnlock : pb::IExtensible
	{
		private int _teamID;
		[pb::ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = pb::DataFormat.TwosComplement)]
		public int teamID
		{
			get { return _teamID; }
			set { _teamID = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"SCTeamPVEUnlock")]
	public partial class SCTeamPVEUnlock : pb::IExtensible
	{
		private int _teamID;
		[pb::ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = pb::DataFormat.TwosComplement)]
		public int teamID
		{
			get { return _teamID; }
			set { _teamID = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"CSTeamPVEInvite")]
	public partial class CSTeamPVEInvite : pb::IExtensible
	{
		/// <summary>
		/// Unlike the other messages, teamID here is a long. Both forms use the same varint
		/// encoding, so a non-negative value that fits in an int produces identical bytes either
		/// way.
		/// </summary>
		private long _rid;
		[pb::ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = pb::DataFormat.TwosComplement)]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}
		private long _teamID;
		[pb::ProtoMember(2, IsRequired = true, Name=@"teamID", DataFormat = pb::DataFormat.TwosComplement)]
		public long teamID
		{
			get { return _teamID; }
			set { _teamID = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"CSWeaponAvatarSetReq")]
	public partial class CSWeaponAvatarSetReq : pb::IExtensible
	{
		/// <summary>
		/// Two required ints on tags 1 and 2. The class shares nothing with the team messages
		/// around it beyond the common contract pattern.
		/// </summary>
		private int _type;
		[pb::ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = pb::DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _level;
		[pb::ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = pb::DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"SCTeamPVEFinished")]
	public partial class SCTeamPVEFinished : pb::IExtensible
	{
		private int _teamID;
		[pb::ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = pb::DataFormat.TwosComplement)]
		public int teamID
		{
			get { return _teamID; }
			set { _teamID = value; }
		}
		/// <summary>
		/// Optional field whose declared default is 0: protobuf-net skips writing it when it equals
		/// 0, and the reader keeps its initial 0. A sent 0 and an omitted field therefore read back
		/// the same. The field initialiser and the DefaultValue attribute must stay equal, or a
		/// skipped value would read back as a different number.
		/// </summary>
		private int _rank = default(int);
		[pb::ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = pb::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		/// <summary>
		/// Follows the same rule as rank. For example, time = 0 is not written and reads back as 0,
		/// while time = 30 is written under tag 3.
		/// </summary>
		private int _time = default(int);
		[pb::ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = pb::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"SCTeamPVEReadyNotify")]
	public partial class SCTeamPVEReadyNotify : pb::IExtensible
	{
		private int _teamID;
		[pb::ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = pb::DataFormat.TwosComplement)]
		public int teamID
		{
			get { return _teamID; }
			set { _teamID = value; }
		}
		private long _rid;
		[pb::ProtoMember(2, IsRequired = true, Name=@"rid", DataFormat = pb::DataFormat.TwosComplement)]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}
		/// <summary>
		/// Required, so a status of 0 is sent explicitly rather than omitted.
		/// </summary>
		private int _status;
		[pb::ProtoMember(3, IsRequired = true, Name=@"status", DataFormat = pb::DataFormat.TwosComplement)]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"TeamPVEStartBoss")]
	public partial class TeamPVEStartBoss : pb::IExtensible
	{
		/// <summary>
		/// Plain required ints on tags 1 and 2. This is the boss description nested inside each
		/// TeamPVETask.
		/// </summary>
		private int _bossid;
		[pb::ProtoMember(1, IsRequired = true, Name=@"bossid", DataFormat = pb::DataFormat.TwosComplement)]
		public int bossid
		{
			get { return _bossid; }
			set { _bossid = value; }
		}
		private int _hidid;
		[pb::ProtoMember(2, IsRequired = true, Name=@"hidid", DataFormat = pb::DataFormat.TwosComplement)]
		public int hidid
		{
			get { return _hidid; }
			set { _hidid = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"TeamPVETask")]
	public partial class TeamPVETask : pb::IExtensible
	{
		private int _id;
		[pb::ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = pb::DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _map;
		[pb::ProtoMember(2, IsRequired = true, Name=@"map", DataFormat = pb::DataFormat.TwosComplement)]
		public int map
		{
			get { return _map; }
			set { _map = value; }
		}
		/// <summary>
		/// Optional nested message. When null it is not written at all, and a reader that receives
		/// no tag 3 leaves it null, so consumers must check for null before use.
		/// </summary>
		private TeamPVEStartBoss _boss = null;
		[pb::ProtoMember(3, IsRequired = false, Name=@"boss", DataFormat = pb::DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public TeamPVEStartBoss boss
		{
			get { return _boss; }
			set { _boss = value; }
		}
		/// <summary>
		/// Tag 4 follows the optional tag 3. protobuf-net writes fields in tag order, whatever
		/// their order in the class.
		/// </summary>
		private int _status;
		[pb::ProtoMember(4, IsRequired = true, Name=@"status", DataFormat = pb::DataFormat.TwosComplement)]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private long _stime;
		[pb::ProtoMember(5, IsRequired = true, Name=@"stime", DataFormat = pb::DataFormat.TwosComplement)]
		public long stime
		{
			get { return _stime; }
			set { _stime = value; }
		}
		/// <summary>
		/// An int here, whereas SCTeamPVETaskResultNotify carries its result as a bool.
		/// </summary>
		private int _result;
		[pb::ProtoMember(6, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.TwosComplement)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"SCTeamPVEStartNotify")]
	public partial class SCTeamPVEStartNotify : pb::IExtensible
	{
		private int _teamID;
		[pb::ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = pb::DataFormat.TwosComplement)]
		public int teamID
		{
			get { return _teamID; }
			set { _teamID = value; }
		}
		/// <summary>
		/// Same list pattern as SCTeamPVEStart: a readonly list that is never null and is appended
		/// to on read. This message has no screen field.
		/// </summary>
		private readonly List<TeamPVETask> _task = new List<TeamPVETask>();
		[pb::ProtoMember(2, Name=@"task", DataFormat = pb::DataFormat.Default)]
		public List<TeamPVETask> task
		{
			get { return _task; }
		}
  
		/// <summary>
		/// Uses tag 4, and no tag 3 is declared in this class. A field 3 arriving on the wire is
		/// therefore held in extensionObject rather than mapped to a property.
		/// </summary>
		private long _stime;
		[pb::ProtoMember(4, IsRequired = true, Name=@"stime", DataFormat = pb::DataFormat.TwosComplement)]
		public long stime
		{
			get { return _stime; }
			set { _stime = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"CSTeamPVEPersonSync")]
	public partial class CSTeamPVEPersonSync : pb::IExtensible
	{
		/// <summary>
		/// FixedSize stores the float as four bytes (wire type fixed32) whatever its value, unlike
		/// the varint ints beside it.
		/// </summary>
		private float _hp;
		[pb::ProtoMember(1, IsRequired = true, Name=@"hp", DataFormat = pb::DataFormat.FixedSize)]
		public float hp
		{
			get { return _hp; }
			set { _hp = value; }
		}
		private int _score;
		[pb::ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = pb::DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		/// <summary>
		/// Required varint. It appears again as idx in SCTeamPVEPersonSyncNotify,
		/// SCTeamPVETaskResultNotify, CSTeamPVETaskStart and SCTeamPVETaskStartNotify.
		/// </summary>
		private int _idx;
		[pb::ProtoMember(3, IsRequired = true, Name=@"idx", DataFormat = pb::DataFormat.TwosComplement)]
		public int idx
		{
			get { return _idx; }
			set { _idx = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"TeamPVEPersonMember")]
	public partial class TeamPVEPersonMember : pb::IExtensible
	{
		/// <summary>
		/// Same hp and score layout as CSTeamPVEPersonSync, plus a status and a long rid. Each
		/// element of SCTeamPVEPersonSyncNotify.member is one of these.
		/// </summary>
		private float _hp;
		[pb::ProtoMember(1, IsRequired = true, Name=@"hp", DataFormat = pb::DataFormat.FixedSize)]
		public float hp
		{
			get { return _hp; }
			set { _hp = value; }
		}
		private int _score;
		[pb::ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = pb::DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		private int _status;
		[pb::ProtoMember(3, IsRequired = true, Name=@"status", DataFormat = pb::DataFormat.TwosComplement)]
		public int status
		{
			get { return _status; }
			set { _status = value; }
		}
		private long _rid;
		[pb::ProtoMember(4, IsRequired = true, Name=@"rid", DataFormat = pb::DataFormat.TwosComplement)]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"SCTeamPVEPersonSyncNotify")]
	public partial class SCTeamPVEPersonSyncNotify : pb::IExtensible
	{
		private int _score;
		[pb::ProtoMember(1, IsRequired = true, Name=@"score", DataFormat = pb::DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		/// <summary>
		/// Each TeamPVEPersonMember is written as a separate length-delimited entry under tag 2.
		/// The list is readonly, never null, and appended to when read.
		/// </summary>
		private readonly List<TeamPVEPersonMember> _member = new List<TeamPVEPersonMember>();
		[pb::ProtoMember(2, Name=@"member", DataFormat = pb::DataFormat.Default)]
		public List<TeamPVEPersonMember> member
		{
			get { return _member; }
		}
  
		private int _idx;
		[pb::ProtoMember(3, IsRequired = true, Name=@"idx", DataFormat = pb::DataFormat.TwosComplement)]
		public int idx
		{
			get { return _idx; }
			set { _idx = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"SCTeamPVETaskResultNotify")]
	public partial class SCTeamPVETaskResultNotify : pb::IExtensible
	{
		/// <summary>
		/// A bool in Default format is a varint 0 or 1. Because it is required, false is still
		/// written.
		/// </summary>
		private bool _result;
		[pb::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pb::DataFormat.Default)]
		public bool result
		{
			get { return _result; }
			set { _result = value; }
		}
		/// <summary>
		/// Uses tag 4 with tags 2 and 3 undeclared. Any such fields received from the peer end up
		/// in extensionObject.
		/// </summary>
		private int _idx;
		[pb::ProtoMember(4, IsRequired = true, Name=@"idx", DataFormat = pb::DataFormat.TwosComplement)]
		public int idx
		{
			get { return _idx; }
			set { _idx = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"CSTeamPVETaskStart")]
	public partial class CSTeamPVETaskStart : pb::IExtensible
	{
		private int _idx;
		[pb::ProtoMember(1, IsRequired = true, Name=@"idx", DataFormat = pb::DataFormat.TwosComplement)]
		public int idx
		{
			get { return _idx; }
			set { _idx = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"TeamPVETaskStartBoss")]
	public partial class TeamPVETaskStartBoss : pb::IExtensible
	{
		/// <summary>
		/// Strings in Default format are written as length-delimited UTF-8 bytes.
		/// </summary>
		private string _ip;
		[pb::ProtoMember(1, IsRequired = true, Name=@"ip", DataFormat = pb::DataFormat.Default)]
		public string ip
		{
			get { return _ip; }
			set { _ip = value; }
		}
		/// <summary>
		/// Required varint, sent together with ip in the same message.
		/// </summary>
		private int _port;
		[pb::ProtoMember(2, IsRequired = true, Name=@"port", DataFormat = pb::DataFormat.TwosComplement)]
		public int port
		{
			get { return _port; }
			set { _port = value; }
		}
		/// <summary>
		/// Same bossid and hidid pair as TeamPVEStartBoss, but in tags 3 and 4 because ip and port
		/// take tags 1 and 2.
		/// </summary>
		private int _bossid;
		[pb::ProtoMember(3, IsRequired = true, Name=@"bossid", DataFormat = pb::DataFormat.TwosComplement)]
		public int bossid
		{
			get { return _bossid; }
			set { _bossid = value; }
		}
		private int _hidid;
		[pb::ProtoMember(4, IsRequired = true, Name=@"hidid", DataFormat = pb::DataFormat.TwosComplement)]
		public int hidid
		{
			get { return _hidid; }
			set { _hidid = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"SCTeamPVETaskStartNotify")]
	public partial class SCTeamPVETaskStartNotify : pb::IExtensible
	{
		private int _teamID;
		[pb::ProtoMember(1, IsRequired = true, Name=@"teamID", DataFormat = pb::DataFormat.TwosComplement)]
		public int teamID
		{
			get { return _teamID; }
			set { _teamID = value; }
		}
		private int _idx;
		[pb::ProtoMember(2, IsRequired = true, Name=@"idx", DataFormat = pb::DataFormat.TwosComplement)]
		public int idx
		{
			get { return _idx; }
			set { _idx = value; }
		}
		/// <summary>
		/// Optional, like TeamPVETask.boss. It stays null unless tag 3 arrives, so consumers must
		/// null-check it before reading ip or port.
		/// </summary>
		private TeamPVETaskStartBoss _boss = null;
		[pb::ProtoMember(3, IsRequired = false, Name=@"boss", DataFormat = pb::DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public TeamPVETaskStartBoss boss
		{
			get { return _boss; }
			set { _boss = value; }
		}
		private long _stime;
		[pb::ProtoMember(4, IsRequired = true, Name=@"stime", DataFormat = pb::DataFormat.TwosComplement)]
		public long stime
		{
			get { return _stime; }
			set { _stime = value; }
		}
		/// <summary>
		/// Required varint, so 0 is sent explicitly.
		/// </summary>
		private int _revive;
		[pb::ProtoMember(5, IsRequired = true, Name=@"revive", DataFormat = pb::DataFormat.TwosComplement)]
		public int revive
		{
			get { return _revive; }
			set { _revive = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, pb::ProtoContract(Name=@"CSTeamPVERevive")]
	public partial class CSTeamPVERevive : pb::IExtensible
	{
		/// <summary>
		/// Two required ints on tags 1 and 2. Both are sent even when 0.
		/// </summary>
		private int _type;
		[pb::ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = pb::DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _times;
		[pb::ProtoMember(2, IsRequired = true, Name=@"times", DataFormat = pb::DataFormat.TwosComplement)]
		public int times
		{
			get { return _times; }
			set { _times = value; }
		}
		private pb::IExtension extensionObject;
		pb::IExtension pb::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pb::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	#endregion
	
}

#endregion Designer generated code
