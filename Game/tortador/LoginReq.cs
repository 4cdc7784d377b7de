/*
 * Declares protobuf-net message contracts: a request with a nickname and model, a request wrapping
 * a dataeye_ui_Info record of account, device, network and locale fields, an account info message
 * with an optional nested LoginAccOnlineReward, a message of client switches and strings, and a
 * pair of heartbeat messages. Each class is a property bag whose wire layout is fixed by its
 * ProtoMember tag numbers. Required members are always written, while optional ones are skipped
 * when they equal their DefaultValue and keep their field initializer when absent on read. Every
 * object keeps unrecognized fields in lazily created extension storage so they pass through a read
 * and write.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace tortador
{
	/// <summary>
	/// All eighteen members, tags 1 to 18, are required, so a serializer writes each one even when
	/// it is zero. The record travels as the only field of CSDataEyeInfoReq.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"dataeye_ui_Info")]
	public class dataeye_ui_Info : global::ProtoBuf.IExtensible
	{
		private string _accountid;
		/// <summary>
		/// Strings are written as the tag key, a varint byte length, then the UTF-8 bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"accountid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string accountid
		{
			get { return _accountid; }
			set { _accountid = value; }
		}
		private int _accounttype;
		/// <summary>
		/// Ints use varint encoding: 0 to 127 fit in one byte, so a value of 2 costs two bytes with
		/// its key, while a negative value costs ten bytes plus the key.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"accounttype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int accounttype
		{
			get { return _accounttype; }
			set { _accounttype = value; }
		}
		private string _mac;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"mac", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string mac
		{
			get { return _mac; }
			set { _mac = value; }
		}
		private string _imei;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"imei", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string imei
		{
			get { return _imei; }
			set { _imei = value; }
		}
		private int _platform;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"platform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int platform
		{
			get { return _platform; }
			set { _platform = value; }
		}
		private string _brand;
		[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"brand", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string brand
		{
			get { return _brand; }
			set { _brand = value; }
		}
		private string _channel;
		[global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string channel
		{
			get { return _channel; }
			set { _channel = value; }
		}
		private string _country;
		[global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"country", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string country
		{
			get { return _country; }
			set { _country = value; }
		}
		private string _province;
		[global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"province", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string province
		{
			get { return _province; }
			set { _province = value; }
		}
		private string _operators;
		[global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"operators", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string operators
		{
			get { return _operators; }
			set { _operators = value; }
		}
		private int _nettype;
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"nettype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int nettype
		{
			get { return _nettype; }
			set { _nettype = value; }
		}
		private string _language;
		[global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"language", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string language
		{
			get { return _language; }
			set { _language = value; }
		}
		private string _ip;
		[global::ProtoBuf.ProtoMember(13, IsRequired = true, Name = @"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string ip
		{
			get { return _ip; }
			set { _ip = value; }
		}
		private int _age;
		/// <summary>
		/// Required varint like the other ints in this record; 0 is still sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(14, IsRequired = true, Name = @"age", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int age
		{
			get { return _age; }
			set { _age = value; }
		}
		private int _gender;
		[global::ProtoBuf.ProtoMember(15, IsRequired = true, Name = @"gender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gender
		{
			get { return _gender; }
			set { _gender = value; }
		}
		private string _gameregion;
		[global::ProtoBuf.ProtoMember(16, IsRequired = true, Name = @"gameregion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string gameregion
		{
			get { return _gameregion; }
			set { _gameregion = value; }
		}
		private string _resolution;
		[global::ProtoBuf.ProtoMember(17, IsRequired = true, Name = @"resolution", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string resolution
		{
			get { return _resolution; }
			set { _resolution = value; }
		}
		private string _osversion;
		[global::ProtoBuf.ProtoMember(18, IsRequired = true, Name = @"osversion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string osversion
		{
			get { return _osversion; }
			set { _osversion = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Extension storage for fields with undeclared tags, created only when the serializer asks
		/// for it.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Both fields are required, so a model of 0 is still written under tag 2.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSLogicNewUserReq")]
	public class CSLogicNewUserReq : global::ProtoBuf.IExtensible
	{
		
		private string _nickName;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"nickName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string nickName
		{
			get { return _nickName; }
			set { _nickName = value; }
		}
		private int _model;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int model
		{
			get { return _model; }
			set { _model = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Wraps one dataeye_ui_Info as a length-prefixed sub-message under tag 1. The inner record's
	/// required fields are encoded inside that length prefix.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSDataEyeInfoReq")]
	public class CSDataEyeInfoReq : global::ProtoBuf.IExtensible
	{
		private dataeye_ui_Info _dataeye_ui;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"dataeye_ui", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public dataeye_ui_Info dataeye_ui
		{
			get { return _dataeye_ui; }
			set { _dataeye_ui = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carried in SCLogicAccInfo.onlineReward. Both fields are required, so 0 values are still sent
	/// whenever the reward itself is present.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LoginAccOnlineReward")]
	public class LoginAccOnlineReward : global::ProtoBuf.IExtensible
	{
		
		private int _time;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}
		private int _picked;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"picked", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int picked
		{
			get { return _picked; }
			set { _picked = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Mixes required and optional members. Tags 1 to 5 and tag 11 are required, and the rest are
	/// optional with defaults. rtime is required even though it sits among optional fields, because
	/// requiredness follows the attribute, not position.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCLogicAccInfo")]
	public class SCLogicAccInfo : global::ProtoBuf.IExtensible
	{
		
		private int _uid;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private string _name;
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _level;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private int _exp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private int _vip;
		[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		private int _stime = default(int);
		/// <summary>
		/// The default(int) initializer matches DefaultValue, so an stime of 0 is not sent and an
		/// absent tag 6 reads back as 0. The same pairing holds for every optional scalar below.
		/// </summary>
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"stime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int stime
		{
			get { return _stime; }
			set { _stime = value; }
		}
		private int _model = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int model
		{
			get { return _model; }
			set { _model = value; }
		}
		private long _rid = default(long);
		/// <summary>
		/// A long in varint form: non-negative values use at most nine bytes, since 63 bits need
		/// nine 7-bit groups, and negative values use ten.
		/// </summary>
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"rid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long rid
		{
			get { return _rid; }
			set { _rid = value; }
		}
		private int _onlineTime = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"onlineTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int onlineTime
		{
			get { return _onlineTime; }
			set { _onlineTime = value; }
		}
		private LoginAccOnlineReward _onlineReward;
		/// <summary>
		/// Optional sub-message: null is omitted, and a reader sees null when tag 10 is absent, so
		/// code must check it before reading time or picked.
		/// </summary>
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"onlineReward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public LoginAccOnlineReward onlineReward
		{
			get { return _onlineReward; }
			set { _onlineReward = value; }
		}
		private int _rtime;
		/// <summary>
		/// Required despite following optional tags, so rtime is written even at 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"rtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int rtime
		{
			get { return _rtime; }
			set { _rtime = value; }
		}
		private uint _open_date = default(uint);
		/// <summary>
		/// A uint with TwosComplement is still a plain varint. Values of 2^28 and above take five
		/// bytes and are never read back as negative.
		/// </summary>
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"open_date", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(uint))]
		public uint open_date
		{
			get { return _open_date; }
			set { _open_date = value; }
		}
		private int _cmd_sn = default(int);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"cmd_sn", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cmd_sn
		{
			get { return _cmd_sn; }
			set { _cmd_sn = value; }
		}
		private int _timezone = default(int);
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"timezone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int timezone
		{
			get { return _timezone; }
			set { _timezone = value; }
		}
		private bool _is_fall = default(bool);
		/// <summary>
		/// False is omitted as the default; true is written as the varint 1.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"is_fall", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_fall
		{
			get { return _is_fall; }
			set { _is_fall = value; }
		}
		private bool _super_vip = default(bool);
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"super_vip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool super_vip
		{
			get { return _super_vip; }
			set { _super_vip = value; }
		}
		private long _smtime = default(long);
		/// <summary>
		/// Optional long under tag 17; 0 is omitted.
		/// </summary>
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"smtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long smtime
		{
			get { return _smtime; }
			set { _smtime = value; }
		}
		private int _pvp_zid = default(int);
		/// <summary>
		/// Optional int; a zone of 0 is not sent and reads back as 0 when tag 18 is absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"pvp_zid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int pvp_zid
		{
			get { return _pvp_zid; }
			set { _pvp_zid = value; }
		}
		/// <summary>
		/// Extension storage for undeclared tags, created on demand.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Every member is optional. A fresh instance holding only its initial values therefore
	/// serializes to zero bytes and reads back as false, 0 and empty strings.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCClientSwitch")]
	public class SCClientSwitch : global::ProtoBuf.IExtensible
	{
		
		private bool _hasPay = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"hasPay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool hasPay
		{
			get { return _hasPay; }
			set { _hasPay = value; }
		}
		/// <summary>
		/// The empty-string initializer is paired with DefaultValue(""). An empty value is skipped
		/// on write, and an absent tag 2 leaves this initializer in place rather than null. The
		/// other string members below follow the same rule.
		/// </summary>
		private string _questionnaireLow = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"questionnaireLow", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string questionnaireLow
		{
			get { return _questionnaireLow; }
			set { _questionnaireLow = value; }
		}
		private string _questionnaireHigh = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"questionnaireHigh", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string questionnaireHigh
		{
			get { return _questionnaireHigh; }
			set { _questionnaireHigh = value; }
		}
		private string _activity_addr = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"activity_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string activity_addr
		{
			get { return _activity_addr; }
			set { _activity_addr = value; }
		}
		private string _spec_act_addr = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"spec_act_addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string spec_act_addr
		{
			get { return _spec_act_addr; }
			set { _spec_act_addr = value; }
		}
		private string _notify_url = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"notify_url", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string notify_url
		{
			get { return _notify_url; }
			set { _notify_url = value; }
		}
		private int _main_city_type = default(int);
		/// <summary>
		/// Optional int; 0 is the omitted default.
		/// </summary>
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"main_city_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int main_city_type
		{
			get { return _main_city_type; }
			set { _main_city_type = value; }
		}
		private string _svr_info = "";
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"svr_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string svr_info
		{
			get { return _svr_info; }
			set { _svr_info = value; }
		}
		/// <summary>
		/// Extension storage for undeclared tags, created on demand.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Holds a single required stime, so even a value of 0 is written and the body is at least two
	/// bytes: one key byte and one varint byte.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CSHeartBeat")]
	public class CSHeartBeat : global::ProtoBuf.IExtensible
	{
		private int _stime;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"stime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int stime
		{
			get { return _stime; }
			set { _stime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Tag 1 has the same number and type as in CSHeartBeat, so the bytes of a CSHeartBeat read as
	/// an SCHeartBeat yield the same stime with smtime and sys left at 0. In the other direction,
	/// tags 2 and 3 land in the CSHeartBeat's extension storage.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SCHeartBeat")]
	public class SCHeartBeat : global::ProtoBuf.IExtensible
	{
		
		private int _stime;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"stime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int stime
		{
			get { return _stime; }
			set { _stime = value; }
		}
		private long _smtime = default(long);
		/// <summary>
		/// Optional long; 0 is omitted and restored from the initializer on read.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"smtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long smtime
		{
			get { return _smtime; }
			set { _smtime = value; }
		}
		private int _sys = default(int);
		/// <summary>
		/// Optional int under tag 3; 0 is neither written nor distinguishable from absent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"sys", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int sys
		{
			get { return _sys; }
			set { _sys = value; }
		}
		/// <summary>
		/// Extension storage for undeclared tags, created on demand.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
