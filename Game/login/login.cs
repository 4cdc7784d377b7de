/*
 * Declares protobuf-net message contracts, each class holding a small set of mostly string fields.
 * device_info pairs a string with an int. A caller creates an instance, sets its properties and
 * passes it to a protobuf-net serializer, and the receiving side deserializes bytes back into the
 * same class. No state is shared between classes or instances: each object keeps only its own
 * backing fields and its own store for unrecognised wire fields. The field numbers in the
 * attributes form the wire contract, so both peers must agree on them.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
namespace login{
	[Serializable, ProtoContract(Name = @"lantavex_login")]
	public partial class lantavex_login : IExtensible
	{
		/// <summary>
		/// A fresh instance holds null here until a value is assigned, because there is no
		/// initializer. The optional members further down differ: they start as an empty string.
		/// </summary>
		private string _openid;
		/// <summary>
		/// Field number 1 with the string format gives the wire tag (1 &lt;&lt; 3) | 2 = 10, so
		/// openid "abc" is written as the bytes 10, 3 and then the three UTF-8 characters.
		/// Renumbering stops data written under the old number from decoding into this member.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"openid", DataFormat = DataFormat.Default)]
		public string openid
		{
			get { return _openid; }
			// The setter stores whatever it is given without any check, so length limits and null
			// handling are left to the caller and to the serializer.
			set { _openid = value; }
		}
		private string _sign_up;
		/// <summary>
		/// IsRequired = true makes protobuf-net write this member without first comparing it
		/// against a default value, so an empty string is still sent as field 2.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"sign_up", DataFormat = DataFormat.Default)]
		public string sign_up
		{
			get { return _sign_up; }
			set { _sign_up = value; }
		}
		/// <summary>
		/// Holds any wire fields whose numbers this class does not declare. protobuf-net keeps them
		/// here so that re-serializing the object writes them back out instead of dropping them.
		/// The field stays null until something asks for it.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// Extensible.GetExtensionObject returns the existing store, or creates one into the field
		/// when createIfMissing is true, and otherwise returns null. That is why the field is
		/// passed by ref. Each class below repeats this pattern with its own private field.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"uc_login")]
	public partial class uc_login : IExtensible
	{
		/// <summary>
		/// Single-credential message with one required string at field 1. A serialized instance is
		/// that one length-prefixed field plus any kept extension data.
		/// </summary>
		private string _sid;
		[ProtoMember(1, IsRequired = true, Name = @"sid", DataFormat = DataFormat.Default)]
		public string sid
		{
			get { return _sid; }
			set { _sid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"baidu_login")]
	public partial class baidu_login : IExtensible
	{
		/// <summary>
		/// The Name argument matters only for schema output. On the wire only the number 1
		/// identifies this member, so the C# property can be renamed while the number stays the
		/// same.
		/// </summary>
		private string _AccessToken;
		[ProtoMember(1, IsRequired = true, Name = @"AccessToken", DataFormat = DataFormat.Default)]
		public string AccessToken
		{
			get { return _AccessToken; }
			set { _AccessToken = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"oppo_login")]
	public partial class oppo_login : IExtensible
	{
		/// <summary>
		/// Three-field message: the first two members are required and are sent on each
		/// serialization, while field 3 is sent only when it differs from its default.
		/// </summary>
		private string _oauth_token;
		[ProtoMember(1, IsRequired = true, Name = @"oauth_token", DataFormat = DataFormat.Default)]
		public string oauth_token
		{
			get { return _oauth_token;}
			set { _oauth_token = value; }
		}
		private string _oauth_token_secret;
		[ProtoMember(2, IsRequired = true, Name = @"oauth_token_secret", DataFormat = DataFormat.Default)]
		public string oauth_token_secret
		{
			get { return _oauth_token_secret; }
			set { _oauth_token_secret = value; }
		}
		/// <summary>
		/// Initialized to the same empty string the DefaultValue attribute names. When ssoid is "",
		/// protobuf-net skips field 3 on write and the reader finds nothing. The deserialized
		/// object then keeps "" from this initializer, so the round trip yields the same value.
		/// </summary>
		private string _ssoid = @"";
		/// <summary>
		/// The attribute and the initializer must stay equal. If they differed, a value matching
		/// the attribute would be omitted on write yet read back as the initializer's value.
		/// </summary>
		[DefaultValue(@"")]
		[ProtoMember(3, IsRequired = false, Name = @"ssoid", DataFormat = DataFormat.Default)]
		public string ssoid
		{
			get { return _ssoid; }
			set { _ssoid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	[Serializable, ProtoContract(Name = @"xiaomi_login")]
	public partial class xiaomi_login : IExtensible
	{
		/// <summary>
		/// Two required strings at fields 1 and 2, so an encoded instance carries tags 10 and 18,
		/// where 18 comes from (2 &lt;&lt; 3) | 2.
		/// </summary>
		private string _uid;
		[ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = DataFormat.Default)]
		public string uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private string _session;
		[ProtoMember(2, IsRequired = true, Name = @"session", DataFormat = DataFormat.Default)]
		public string session
		{
			get { return _session; }
			set { _session = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"vivo_login")]
	public partial class vivo_login : IExtensible
	{
		/// <summary>
		/// Same single access_token shape as a class further down. The bytes carry no message name,
		/// so the two are told apart only by the type the reader is asked to decode.
		/// </summary>
		private string _access_token;
		[ProtoMember(1, IsRequired = true, Name = @"access_token", DataFormat = DataFormat.Default)]
		public string access_token
		{
			get { return _access_token; }
			set { _access_token = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"lianxiang_login")]
	public partial class lianxiang_login : IExtensible
	{
		/// <summary>
		/// Only field 1 is declared here. Any other field number in incoming bytes lands in the
		/// extension store below rather than being rejected.
		/// </summary>
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"huawei_login")]
	public partial class huawei_login : IExtensible
	{
		/// <summary>
		/// Four-member message: three required strings at fields 1 to 3 and one optional string at
		/// field 4.
		/// </summary>
		private string _access_token;
		[ProtoMember(1, IsRequired = true, Name = @"access_token", DataFormat = DataFormat.Default)]
		public string access_token
		{
			get { return _access_token; }
			set { _access_token = value; }
		}
		private string _player_id;
		[ProtoMember(2, IsRequired = true, Name = @"player_id", DataFormat = DataFormat.Default)]
		public string player_id
		{
			get { return _player_id; }
			set { _player_id = value; }
		}
		/// <summary>
		/// ts is carried as text, not a number, so any parsing of it happens outside this class.
		/// </summary>
		private string _ts;
		[ProtoMember(3, IsRequired = true, Name = @"ts", DataFormat = DataFormat.Default)]
		public string ts
		{
			get { return _ts; }
			set { _ts = value; }
		}
		/// <summary>
		/// Optional with an empty default, so a caller that leaves playerLevel unset sends only
		/// fields 1 to 3.
		/// </summary>
		private string _playerLevel = @"";
		[DefaultValue(@"")]
		[ProtoMember(4, IsRequired = false, Name = @"playerLevel", DataFormat = DataFormat.Default)]
		public string playerLevel
		{
			get { return _playerLevel; }
			set { _playerLevel = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"sougou_login")]
	public partial class sougou_login : IExtensible
	{
		/// <summary>
		/// Two required strings followed by an optional integer at field 3.
		/// </summary>
		private string _session_key;
		[ProtoMember(1, IsRequired = true, Name = @"session_key", DataFormat = DataFormat.Default)]
		public string session_key
		{
			get { return _session_key; }
			set { _session_key = value; }
		}
		private string _user_id;
		[ProtoMember(2, IsRequired = true, Name = @"user_id", DataFormat = DataFormat.Default)]
		public string user_id
		{
			get { return _user_id; }
			set { _user_id = value; }
		}
		/// <summary>
		/// Starts at 0, and DefaultValue is also 0, so ver = 0 is not written. ver = 5 is written
		/// as tag byte 24, from (3 &lt;&lt; 3) | 0, followed by the single varint byte 5.
		/// </summary>
		private int _ver = default(int);
		/// <summary>
		/// TwosComplement in the ProtoMember below encodes the int as a plain varint without
		/// zigzag. Small positive values take one byte, but a negative ver such as -1 is
		/// sign-extended and takes ten bytes.
		/// </summary>
		[DefaultValue(default(int))]
		[ProtoMember(3, IsRequired = false, Name = @"ver", DataFormat = DataFormat.TwosComplement)]
		public int ver
		{
			get { return _ver; }
			set { _ver = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"qihoo_login")]
	public partial class qihoo_login : IExtensible
	{
		private string _access_token;
		[ProtoMember(1, IsRequired = true, Name = @"access_token", DataFormat = DataFormat.Default)]
		public string access_token
		{
			get { return _access_token; }
			set { _access_token = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"jinli_login")]
	public partial class jinli_login : IExtensible
	{
		/// <summary>
		/// Two required strings at fields 1 and 2.
		/// </summary>
		private string _amigoToken;
		[ProtoMember(1, IsRequired = true, Name = @"amigoToken", DataFormat = DataFormat.Default)]
		public string amigoToken
		{
			get { return _amigoToken; }
			set { _amigoToken = value; }
		}
		private string _playerID;
		[ProtoMember(2, IsRequired = true, Name = @"playerID", DataFormat = DataFormat.Default)]
		public string playerID
		{
			get { return _playerID; }
			set { _playerID = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"muzhiwan_login")]
	public partial class muzhiwan_login : IExtensible
	{
		/// <summary>
		/// Single required token at field 1. The class has no DefaultValue member, so no value is
		/// skipped for matching a default.
		/// </summary>
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"yingyonghui_login")]
	public partial class yingyonghui_login : IExtensible
	{
		/// <summary>
		/// ticket is the only declared field. Any other field numbers in incoming bytes are kept in
		/// the extension store.
		/// </summary>
		private string _ticket;
		[ProtoMember(1, IsRequired = true, Name = @"ticket", DataFormat = DataFormat.Default)]
		public string ticket
		{
			get { return _ticket; }
			set { _ticket = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"pps_login")]
	public partial class pps_login : IExtensible
	{
		/// <summary>
		/// Three required strings at fields 1 to 3; time is kept as text, not as a numeric type.
		/// </summary>
		private string _time;
		[ProtoMember(1, IsRequired = true, Name = @"time", DataFormat = DataFormat.Default)]
		public string time
		{
			get { return _time; }
			set { _time = value; }
		}
		private string _uid;
		[ProtoMember(2, IsRequired = true, Name = @"uid", DataFormat = DataFormat.Default)]
		public string uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private string _sign;
		[ProtoMember(3, IsRequired = true, Name = @"sign", DataFormat = DataFormat.Default)]
		public string sign
		{
			get { return _sign; }
			set { _sign = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"htc_login")]
	public partial class htc_login : IExtensible
	{
		/// <summary>
		/// Three required strings. openid sits at field 3 here while other classes put it at 1 or
		/// 2, because field numbers belong to each message and are not shared.
		/// </summary>
		private string _account;
		[ProtoMember(1, IsRequired = true, Name = @"account", DataFormat = DataFormat.Default)]
		public string account
		{
			get { return _account; }
			set { _account = value; }
		}
		private string _sign;
		[ProtoMember(2, IsRequired = true, Name = @"sign", DataFormat = DataFormat.Default)]
		public string sign
		{
			get { return _sign; }
			set { _sign = value; }
		}
		private string _openid;
		[ProtoMember(3, IsRequired = true, Name = @"openid", DataFormat = DataFormat.Default)]
		public string openid
		{
			get { return _openid; }
			set { _openid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"kugou_login")]
	public partial class kugou_login : IExtensible
	{
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private string _openid;
		[ProtoMember(2, IsRequired = true, Name = @"openid", DataFormat = DataFormat.Default)]
		public string openid
		{
			get { return _openid; }
			set { _openid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"kupai_login")]
	public partial class kupai_login : IExtensible
	{
		private string _authcode;
		[ProtoMember(1, IsRequired = true, Name = @"authcode", DataFormat = DataFormat.Default)]
		public string authcode
		{
			get { return _authcode; }
			set { _authcode = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"p4399_login")]
	public partial class p4399_login : IExtensible
	{
		/// <summary>
		/// Two required strings; openid carries field 2 here, as in the message just above.
		/// </summary>
		private string _state;
		[ProtoMember(1, IsRequired = true, Name = @"state", DataFormat = DataFormat.Default)]
		public string state
		{
			get { return _state; }
			set { _state = value; }
		}
		private string _openid;
		[ProtoMember(2, IsRequired = true, Name = @"openid", DataFormat = DataFormat.Default)]
		public string openid
		{
			get { return _openid; }
			set { _openid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"youku_login")]
	public partial class youku_login : IExtensible
	{
		private string _sessionid;
		[ProtoMember(1, IsRequired = true, Name = @"sessionid", DataFormat = DataFormat.Default)]
		public string sessionid
		{
			get { return _sessionid; }
			set { _sessionid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"wandoujia_login")]
	public partial class wandoujia_login : IExtensible
	{
		/// <summary>
		/// Every member of this class is optional with an empty default. An instance left untouched
		/// therefore serializes to zero bytes, and deserializing zero bytes yields an instance
		/// whose three strings are all "" from their initializers.
		/// </summary>
		private string _token = @"";
		[DefaultValue(@"")]
		[ProtoMember(1, IsRequired = false, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private string _openid = @"";
		[DefaultValue(@"")]
		[ProtoMember(2, IsRequired = false, Name = @"openid", DataFormat = DataFormat.Default)]
		public string openid
		{
			get { return _openid; }
			set { _openid = value; }
		}
		/// <summary>
		/// sid at field 3 is skipped on write whenever it is "", just like token and openid.
		/// </summary>
		private string _sid = @"";
		[DefaultValue(@"")]
		[ProtoMember(3, IsRequired = false, Name = @"sid", DataFormat = DataFormat.Default)]
		public string sid
		{
			get { return _sid; }
			set { _sid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"anzhi_login")]
	public partial class anzhi_login : IExtensible
	{
		/// <summary>
		/// One required sid followed by two optional strings that are omitted while empty.
		/// </summary>
		private string _sid;
		[ProtoMember(1, IsRequired = true, Name = @"sid", DataFormat = DataFormat.Default)]
		public string sid
		{
			get { return _sid; }
			set { _sid = value; }
		}
		private string _deviceId = @"";
		[DefaultValue(@"")]
		[ProtoMember(2, IsRequired = false, Name = @"deviceId", DataFormat = DataFormat.Default)]
		public string deviceId
		{
			get { return _deviceId; }
			set { _deviceId = value; }
		}
		/// <summary>
		/// requestUrl is plain text in this message, and nothing here checks its form.
		/// </summary>
		private string _requestUrl = @"";
		[DefaultValue(@"")]
		[ProtoMember(3, IsRequired = false, Name = @"requestUrl", DataFormat = DataFormat.Default)]
		public string requestUrl
		{
			get { return _requestUrl; }
			set { _requestUrl = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"meizu_login")]
	public partial class meizu_login : IExtensible
	{
		private string _uid;
		[ProtoMember(1, IsRequired = true, Name = @"uid", DataFormat = DataFormat.Default)]
		public string uid
		{
			get { return _uid; }
			set { _uid = value; }
		}
		private string _session_id;
		[ProtoMember(2, IsRequired = true, Name = @"session_id", DataFormat = DataFormat.Default)]
		public string session_id
		{
			get { return _session_id; }
			set { _session_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"xinlang_login")]
	public partial class xinlang_login : IExtensible
	{
		/// <summary>
		/// Three required strings at fields 1 to 3. deviceid here is whatever text the caller sets
		/// and is not linked to device_info.
		/// </summary>
		private string _suid;
		[ProtoMember(1, IsRequired = true, Name = @"suid", DataFormat = DataFormat.Default)]
		public string suid
		{
			get { return _suid; }
			set { _suid = value; }
		}
		private string _deviceid;
		[ProtoMember(2, IsRequired = true, Name = @"deviceid", DataFormat = DataFormat.Default)]
		public string deviceid
		{
			get { return _deviceid; }
			set { _deviceid = value; }
		}
		private string _token;
		[ProtoMember(3, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"pptv_login")]
	public partial class pptv_login : IExtensible
	{
		private string _sessionid;
		[ProtoMember(1, IsRequired = true, Name = @"sessionid", DataFormat = DataFormat.Default)]
		public string sessionid
		{
			get { return _sessionid; }
			set { _sessionid = value; }
		}
		private string _username;
		[ProtoMember(2, IsRequired = true, Name = @"username", DataFormat = DataFormat.Default)]
		public string username
		{
			get { return _username; }
			set { _username = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"dianxin_login")]
	public partial class dianxin_login : IExtensible
	{
		private string _code;
		[ProtoMember(1, IsRequired = true, Name = @"code", DataFormat = DataFormat.Default)]
		public string code
		{
			get { return _code; }
			set { _code = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"dangle_login")]
	public partial class dangle_login : IExtensible
	{
		/// <summary>
		/// token and umid, both required, at fields 1 and 2.
		/// </summary>
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private string _umid;
		[ProtoMember(2, IsRequired = true, Name = @"umid", DataFormat = DataFormat.Default)]
		public string umid
		{
			get { return _umid; }
			set { _umid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"yqyx_login")]
	public partial class yqyx_login : IExtensible
	{
		/// <summary>
		/// userID and checkCode are both required; the class stores them as given and checks
		/// neither.
		/// </summary>
		private string _userID;
		[ProtoMember(1, IsRequired = true, Name = @"userID", DataFormat = DataFormat.Default)]
		public string userID
		{
			get { return _userID; }
			set { _userID = value; }
		}
		private string _checkCode;
		[ProtoMember(2, IsRequired = true, Name = @"checkCode", DataFormat = DataFormat.Default)]
		public string checkCode
		{
			get { return _checkCode; }
			set { _checkCode = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"lesc_login")]
	public partial class lesc_login : IExtensible
	{
		private string _username;
		[ProtoMember(1, IsRequired = true, Name = @"username", DataFormat = DataFormat.Default)]
		public string username
		{
			get { return _username; }
			set { _username = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"liulian_login")]
	public partial class liulian_login : IExtensible
	{
		private string _sid;
		[ProtoMember(1, IsRequired = true, Name = @"sid", DataFormat = DataFormat.Default)]
		public string sid
		{
			get { return _sid; }
			set { _sid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"tiger_login")]
	public partial class tiger_login : IExtensible
	{
		/// <summary>
		/// userId at field 1 and token at field 2, both required.
		/// </summary>
		private string _userId;
		[ProtoMember(1, IsRequired = true, Name = @"userId", DataFormat = DataFormat.Default)]
		public string userId
		{
			get { return _userId; }
			set { _userId = value; }
		}
		private string _token;
		[ProtoMember(2, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"yn_login")]
	public partial class yn_login : IExtensible
	{
		private string _openid;
		[ProtoMember(1, IsRequired = true, Name = @"openid", DataFormat = DataFormat.Default)]
		public string openid
		{
			get { return _openid; }
			set { _openid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"device_info")]
	public partial class device_info : IExtensible
	{
		/// <summary>
		/// device_info is the only message here whose members are not all strings: a required mac
		/// string at field 1 and a required int at field 2.
		/// </summary>
		private string _mac;
		[ProtoMember(1, IsRequired = true, Name = @"mac", DataFormat = DataFormat.Default)]
		public string mac
		{
			get { return _mac; }
			set { _mac = value; }
		}
		/// <summary>
		/// There is no initializer and no DefaultValue, so a fresh object holds 0. Because zid is
		/// required, 0 is still sent as tag byte 16, from (2 &lt;&lt; 3) | 0, followed by a 0 byte.
		/// </summary>
		private int _zid;
		/// <summary>
		/// TwosComplement writes zid as a plain varint, so values 0 to 127 fit in one byte and
		/// negative values take ten.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"zid", DataFormat = DataFormat.TwosComplement)]
		public int zid
		{
			get { return _zid; }
			set { _zid = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name = @"allaZo_login")]
	public partial class allaZo_login : IExtensible
	{
		/// <summary>
		/// Last contract in the namespace: one required token string at field 1, with the same
		/// extension-store pattern as every class above.
		/// </summary>
		private string _token;
		[ProtoMember(1, IsRequired = true, Name = @"token", DataFormat = DataFormat.Default)]
		public string token
		{
			get { return _token; }
			set { _token = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	

}
