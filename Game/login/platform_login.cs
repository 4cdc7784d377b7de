/*
 * Declares protobuf-net message classes: twelve small nested messages made of string and int
 * fields, plus the CSPlatformLoginReq envelope that holds them. A sender fills p_id and sets one
 * or more of the envelope's nullable nested fields. It can also set the three trailing int fields,
 * then serializes. protobuf-net writes each non-null nested message under its tag and skips the
 * null ones. Only tag numbers and field types identify data in the binary form, so C# names can
 * change but tags and types must stay fixed. Every class keeps an extension store, so fields with
 * tags it does not declare survive a decode and re-encode.
 */
namespace login {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"iosoversea_login")]
  public partial class iosoversea_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this parameterless constructor when deserializing.
    /// Fields start at their C# defaults, 0 or null, until the reader assigns them.
    /// </summary>
    public iosoversea_login() {}
    
    /// <summary>
    /// Backing field for tag 1. A fresh instance holds 0 here.
    /// </summary>
    private int _login_type;
    /// <summary>
    /// IsRequired makes protobuf-net write this tag even when the value is 0, so tag 1 is always
    /// present. TwosComplement encodes it as a plain varint: 300 takes two bytes, while any
    /// negative value, such as -1, takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"login_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int login_type
    {
      get { return _login_type; }
      set { _login_type = value; }
    }
    private string _openid;
    /// <summary>
    /// Strings go on the wire as length-prefixed UTF-8, here under tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    private string _sign_up;
    /// <summary>
    /// Tag 3 completes a layout of int, string, string at tags 1 to 3. The next message repeats
    /// this layout exactly, so bytes from one parse cleanly as the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sign_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sign_up
    {
      get { return _sign_up; }
      set { _sign_up = value; }
    }
    /// <summary>
    /// Holds any fields read from the wire whose tags this class does not declare. It starts null
    /// and is created only on demand through the method below.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation that protobuf-net calls while reading and writing. With
    /// createIfMissing false it can return null when no unknown fields were seen. With true it
    /// allocates the store in place through the ref argument.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"googleoversea_login")]
  public partial class googleoversea_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same three-field shape and tags as iosoversea_login. The envelope tells the two apart only
    /// by whether the message sits under tag 41 or 42, so putting one under the other's tag raises
    /// no wire error.
    /// </summary>
    public googleoversea_login() {}
    
    private int _login_type;
    /// <summary>
    /// Same required int encoding as the first message's tag 1: it is always written, including
    /// when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"login_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int login_type
    {
      get { return _login_type; }
      set { _login_type = value; }
    }
    private string _openid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    private string _sign_up;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sign_up", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sign_up
    {
      get { return _sign_up; }
      set { _sign_up = value; }
    }
    /// <summary>
    /// Per-instance unknown-field store with no public accessor, so copying the three properties to
    /// another object does not carry unknown fields across.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"youai_login")]
  public partial class youai_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Four required strings at tags 1 to 4 and no int field. Every value, time included, is text,
    /// so any numeric meaning is left to whoever reads it.
    /// </summary>
    public youai_login() {}
    
    private string _openid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    private string _sign;
    /// <summary>
    /// Tag 2 here is sign, not token or sign_up as in the neighbouring messages. Tags are unique
    /// only within one message, so the same number means different things in each class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    /// <summary>
    /// usertype is a string, unlike the int login_type at tag 1 of the first two messages.
    /// </summary>
    private string _usertype;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"usertype", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string usertype
    {
      get { return _usertype; }
      set { _usertype = value; }
    }
    private string _time;
    /// <summary>
    /// time is declared as a string, so it travels as length-prefixed text. Changing it to an int
    /// would switch tag 4 to a varint wire type and no longer match what other peers expect for
    /// that tag.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string time
    {
      get { return _time; }
      set { _time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UMC_login")]
  public partial class UMC_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries a single required token string under tag 1. litian_login and milera_login have
    /// exactly this shape too, so their bytes are interchangeable.
    /// </summary>
    public UMC_login() {}
    
    private string _token;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"huawei_us_login")]
  public partial class huawei_us_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A single openid string under tag 1, identical on the wire to the next message. Only the
    /// envelope tag, 44 versus 45, separates them.
    /// </summary>
    public huawei_us_login() {}
    
    private string _openid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"papa_special_login")]
  public partial class papa_special_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Same one-string layout as the message above. The envelope stores it under tag 45.
    /// </summary>
    public papa_special_login() {}
    
    private string _openid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"litian_login")]
  public partial class litian_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Token-only layout, wire-identical to UMC_login and milera_login. The envelope stores it
    /// under tag 46.
    /// </summary>
    public litian_login() {}
    
    private string _token;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"wuqik_login")]
  public partial class wuqik_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// openid at tag 1 and token at tag 2, the same layout as mili_login further down. yijie_login
    /// starts with the same two tags and adds two more.
    /// </summary>
    public wuqik_login() {}
    
    private string _openid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    /// <summary>
    /// token follows openid at tag 2 here, whereas the token-only messages put token at tag 1.
    /// Their bytes are therefore not interchangeable: a token-only payload decoded as this class
    /// lands in openid.
    /// </summary>
    private string _token;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"milera_login")]
  public partial class milera_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Token-only message, held by the envelope under tag 49.
    /// </summary>
    public milera_login() {}
    
    private string _token;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"yijie_login")]
  public partial class yijie_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Extends the openid/token pair with sdk_id and app_id at tags 3 and 4. If these bytes were
    /// decoded as wuqik_login, tags 1 and 2 would fill openid and token, and tags 3 and 4 would go
    /// into that object's extension store rather than being dropped.
    /// </summary>
    public yijie_login() {}
    
    private string _openid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    private string _token;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private string _sdk_id;
    /// <summary>
    /// The class does no checks on any of its values: whatever text is assigned is serialized as
    /// given.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"sdk_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sdk_id
    {
      get { return _sdk_id; }
      set { _sdk_id = value; }
    }
    private string _app_id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"app_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string app_id
    {
      get { return _app_id; }
      set { _app_id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"mili_login")]
  public partial class mili_login : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Wire-identical to wuqik_login, with openid at 1 and token at 2. The envelope holds it under
    /// tag 54.
    /// </summary>
    public mili_login() {}
    
    private string _openid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"openid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string openid
    {
      get { return _openid; }
      set { _openid = value; }
    }
    private string _token;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CSPlatformLoginReq")]
  public partial class CSPlatformLoginReq : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Apart from p_id every member of the envelope is optional. No code here enforces that only
    /// one nested message is set, so a sender that sets several gets all of them written, each
    /// under its own tag.
    /// </summary>
    public CSPlatformLoginReq() {}
    
    /// <summary>
    /// p_id is the envelope's only required member, at tag 1, so it is written even when left at 0.
    /// Nothing in this class ties its value to which nested field is filled.
    /// </summary>
    private int _p_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"p_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int p_id
    {
      get { return _p_id; }
      set { _p_id = value; }
    }
    /// <summary>
    /// Null by default. protobuf-net skips a null member entirely, so the receiver sees tag 2 as
    /// absent and its own field stays null after decoding.
    /// </summary>
    private login.yyb_login_sq _sq = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.yyb_login_sq sq
    {
      get { return _sq; }
      set { _sq = value; }
    }
    /// <summary>
    /// Each nested message is written as a length-delimited field: the tag, then the byte length,
    /// then the inner message's own fields.
    /// </summary>
    private login.yyb_login_wx _wx = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"wx", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.yyb_login_wx wx
    {
      get { return _wx; }
      set { _wx = value; }
    }
    private login.lengjing_login _lengjing = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lengjing", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.lengjing_login lengjing
    {
      get { return _lengjing; }
      set { _lengjing = value; }
    }
    /// <summary>
    /// The lantavex_login type backs four members of this class, at tags 5, 9, 33 and 34. Changing
    /// that type's layout changes all four at once.
    /// </summary>
    private login.lantavex_login _lantavex = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lantavex", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.lantavex_login lantavex
    {
      get { return _lantavex; }
      set { _lantavex = value; }
    }
    private login.uc_login _uc = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"uc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.uc_login uc
    {
      get { return _uc; }
      set { _uc = value; }
    }
    /// <summary>
    /// Its type is device_info rather than a *_login type. It is still optional, so leaving it null
    /// omits tag 7 altogether.
    /// </summary>
    private login.device_info _d_info = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"d_info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.device_info d_info
    {
      get { return _d_info; }
      set { _d_info = value; }
    }
    private login.baidu_login _baidu = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"baidu", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.baidu_login baidu
    {
      get { return _baidu; }
      set { _baidu = value; }
    }
    /// <summary>
    /// Reuses lantavex_login under a different tag. The receiver tells this field apart from lantavex
    /// (tag 5) only by the tag number, 9.
    /// </summary>
    private login.lantavex_login _iapppay = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"iapppay", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.lantavex_login iapppay
    {
      get { return _iapppay; }
      set { _iapppay = value; }
    }
    /// <summary>
    /// Tags 10 to 32 follow declaration order one by one, each pointing at a distinct nested type.
    /// Adding a member means picking a tag not used anywhere else in this class.
    /// </summary>
    private login.oppo_login _oppo = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"oppo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.oppo_login oppo
    {
      get { return _oppo; }
      set { _oppo = value; }
    }
    private login.xiaomi_login _xiaomi = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"xiaomi", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.xiaomi_login xiaomi
    {
      get { return _xiaomi; }
      set { _xiaomi = value; }
    }
    private login.vivo_login _vivo = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"vivo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.vivo_login vivo
    {
      get { return _vivo; }
      set { _vivo = value; }
    }
    private login.lianxiang_login _lianxiang = null;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"lianxiang", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.lianxiang_login lianxiang
    {
      get { return _lianxiang; }
      set { _lianxiang = value; }
    }
    private login.huawei_login _huawei = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"huawei", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.huawei_login huawei
    {
      get { return _huawei; }
      set { _huawei = value; }
    }
    private login.sougou_login _sougou = null;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"sougou", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.sougou_login sougou
    {
      get { return _sougou; }
      set { _sougou = value; }
    }
    private login.qihoo_login _qihoo = null;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"qihoo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.qihoo_login qihoo
    {
      get { return _qihoo; }
      set { _qihoo = value; }
    }
    private login.jinli_login _jinli = null;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"jinli", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.jinli_login jinli
    {
      get { return _jinli; }
      set { _jinli = value; }
    }
    private login.muzhiwan_login _muzhiwan = null;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"muzhiwan", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.muzhiwan_login muzhiwan
    {
      get { return _muzhiwan; }
      set { _muzhiwan = value; }
    }
    private login.yingyonghui_login _yingyonghui = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"yingyonghui", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.yingyonghui_login yingyonghui
    {
      get { return _yingyonghui; }
      set { _yingyonghui = value; }
    }
    private login.pps_login _pps = null;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"pps", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.pps_login pps
    {
      get { return _pps; }
      set { _pps = value; }
    }
    private login.htc_login _htc = null;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"htc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.htc_login htc
    {
      get { return _htc; }
      set { _htc = value; }
    }
    private login.kugou_login _kugou = null;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"kugou", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.kugou_login kugou
    {
      get { return _kugou; }
      set { _kugou = value; }
    }
    private login.kupai_login _kupai = null;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"kupai", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.kupai_login kupai
    {
      get { return _kupai; }
      set { _kupai = value; }
    }
    /// <summary>
    /// The C# name can change freely. Only tag 24 and the nested type's layout affect the bytes.
    /// </summary>
    private login.p4399_login _p4399 = null;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"p4399", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.p4399_login p4399
    {
      get { return _p4399; }
      set { _p4399 = value; }
    }
    private login.youku_login _youku = null;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"youku", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.youku_login youku
    {
      get { return _youku; }
      set { _youku = value; }
    }
    private login.wandoujia_login _wandoujia = null;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"wandoujia", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.wandoujia_login wandoujia
    {
      get { return _wandoujia; }
      set { _wandoujia = value; }
    }
    private login.anzhi_login _anzhi = null;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"anzhi", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.anzhi_login anzhi
    {
      get { return _anzhi; }
      set { _anzhi = value; }
    }
    private login.meizu_login _meizu = null;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"meizu", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.meizu_login meizu
    {
      get { return _meizu; }
      set { _meizu = value; }
    }
    private login.xinlang_login _xinlang = null;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"xinlang", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.xinlang_login xinlang
    {
      get { return _xinlang; }
      set { _xinlang = value; }
    }
    private login.pptv_login _pptv = null;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"pptv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.pptv_login pptv
    {
      get { return _pptv; }
      set { _pptv = value; }
    }
    private login.dianxin_login _dianxin = null;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"dianxin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.dianxin_login dianxin
    {
      get { return _dianxin; }
      set { _dianxin = value; }
    }
    private login.dangle_login _dangle = null;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"dangle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.dangle_login dangle
    {
      get { return _dangle; }
      set { _dangle = value; }
    }
    /// <summary>
    /// Third reuse of lantavex_login. It is separated from tags 5 and 9 only by its own tag, 33.
    /// </summary>
    private login.lantavex_login _kaopu = null;
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"kaopu", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.lantavex_login kaopu
    {
      get { return _kaopu; }
      set { _kaopu = value; }
    }
    /// <summary>
    /// Fourth reuse of lantavex_login, under tag 34.
    /// </summary>
    private login.lantavex_login _ioshd = null;
    [global::ProtoBuf.ProtoMember(34, IsRequired = false, Name=@"ioshd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.lantavex_login ioshd
    {
      get { return _ioshd; }
      set { _ioshd = value; }
    }
    /// <summary>
    /// From tag 35 declaration order again matches tag order, up to tag 49.
    /// </summary>
    private login.yqyx_login _yqyx = null;
    [global::ProtoBuf.ProtoMember(35, IsRequired = false, Name=@"yqyx", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.yqyx_login yqyx
    {
      get { return _yqyx; }
      set { _yqyx = value; }
    }
    private login.yn_login _yn = null;
    [global::ProtoBuf.ProtoMember(36, IsRequired = false, Name=@"yn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.yn_login yn
    {
      get { return _yn; }
      set { _yn = value; }
    }
    private login.tiger_login _tiger = null;
    [global::ProtoBuf.ProtoMember(37, IsRequired = false, Name=@"tiger", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.tiger_login tiger
    {
      get { return _tiger; }
      set { _tiger = value; }
    }
    private login.lesc_login _lesc = null;
    [global::ProtoBuf.ProtoMember(38, IsRequired = false, Name=@"lesc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.lesc_login lesc
    {
      get { return _lesc; }
      set { _lesc = value; }
    }
    private login.liulian_login _liulian = null;
    [global::ProtoBuf.ProtoMember(39, IsRequired = false, Name=@"liulian", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.liulian_login liulian
    {
      get { return _liulian; }
      set { _liulian = value; }
    }
    private login.allaZo_login _allaZo = null;
    [global::ProtoBuf.ProtoMember(40, IsRequired = false, Name=@"allaZo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.allaZo_login allaZo
    {
      get { return _allaZo; }
      set { _allaZo = value; }
    }
    /// <summary>
    /// Tags 41 and 42 hold the two messages that share the int/string/string layout at the top of
    /// this namespace. A payload placed under either tag decodes without error as that tag's type.
    /// </summary>
    private login.iosoversea_login _iosoversea = null;
    [global::ProtoBuf.ProtoMember(41, IsRequired = false, Name=@"iosoversea", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.iosoversea_login iosoversea
    {
      get { return _iosoversea; }
      set { _iosoversea = value; }
    }
    private login.googleoversea_login _googleoversea = null;
    [global::ProtoBuf.ProtoMember(42, IsRequired = false, Name=@"googleoversea", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.googleoversea_login googleoversea
    {
      get { return _googleoversea; }
      set { _googleoversea = value; }
    }
    /// <summary>
    /// Tag 43 carries the message made of four required strings.
    /// </summary>
    private login.youai_login _youai = null;
    [global::ProtoBuf.ProtoMember(43, IsRequired = false, Name=@"youai", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.youai_login youai
    {
      get { return _youai; }
      set { _youai = value; }
    }
    private login.huawei_us_login _huawei_us = null;
    [global::ProtoBuf.ProtoMember(44, IsRequired = false, Name=@"huawei_us", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.huawei_us_login huawei_us
    {
      get { return _huawei_us; }
      set { _huawei_us = value; }
    }
    private login.papa_special_login _papa_special = null;
    [global::ProtoBuf.ProtoMember(45, IsRequired = false, Name=@"papa_special", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.papa_special_login papa_special
    {
      get { return _papa_special; }
      set { _papa_special = value; }
    }
    private login.litian_login _litian = null;
    [global::ProtoBuf.ProtoMember(46, IsRequired = false, Name=@"litian", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.litian_login litian
    {
      get { return _litian; }
      set { _litian = value; }
    }
    private login.wuqik_login _wuqik = null;
    [global::ProtoBuf.ProtoMember(47, IsRequired = false, Name=@"wuqik", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.wuqik_login wuqik
    {
      get { return _wuqik; }
      set { _wuqik = value; }
    }
    /// <summary>
    /// The C# type is UMC_login while the Name is umc. The binary encoding uses only the tag, 48,
    /// so the difference has no effect on the bytes.
    /// </summary>
    private login.UMC_login _umc = null;
    [global::ProtoBuf.ProtoMember(48, IsRequired = false, Name=@"umc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.UMC_login umc
    {
      get { return _umc; }
      set { _umc = value; }
    }
    private login.milera_login _milera = null;
    [global::ProtoBuf.ProtoMember(49, IsRequired = false, Name=@"milera", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.milera_login milera
    {
      get { return _milera; }
      set { _milera = value; }
    }
    /// <summary>
    /// Declared ahead of tags 50 to 52 but numbered 53. Tags, not declaration order, identify
    /// fields on the wire. The envelope now uses every tag from 1 to 54, so the next free one is
    /// 55.
    /// </summary>
    private login.yijie_login _yijie = null;
    [global::ProtoBuf.ProtoMember(53, IsRequired = false, Name=@"yijie", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.yijie_login yijie
    {
      get { return _yijie; }
      set { _yijie = value; }
    }
    /// <summary>
    /// Tag 54 is the highest tag in use in this class.
    /// </summary>
    private login.mili_login _mili = null;
    [global::ProtoBuf.ProtoMember(54, IsRequired = false, Name=@"mili", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValueAttribute(null)]
    public login.mili_login mili
    {
      get { return _mili; }
      set { _mili = value; }
    }
    /// <summary>
    /// Optional int defaulting to 0. protobuf-net omits it when it equals that default, so the
    /// receiver cannot tell an explicit 0 from an unset field and reads 0 either way.
    /// </summary>
    private int _c_pid = default(int);
    [global::ProtoBuf.ProtoMember(50, IsRequired = false, Name=@"c_pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int c_pid
    {
      get { return _c_pid; }
      set { _c_pid = value; }
    }
    /// <summary>
    /// Same rule as c_pid: 0 is not written. Any other value, for example 7, goes out as tag 51
    /// followed by a one-byte varint.
    /// </summary>
    private int _sq_pid = default(int);
    [global::ProtoBuf.ProtoMember(51, IsRequired = false, Name=@"sq_pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int sq_pid
    {
      get { return _sq_pid; }
      set { _sq_pid = value; }
    }
    /// <summary>
    /// Third optional int, at tag 52. A negative value such as -5 differs from the default, so it
    /// is written, and as a TwosComplement varint it costs ten bytes.
    /// </summary>
    private int _mm_pid = default(int);
    [global::ProtoBuf.ProtoMember(52, IsRequired = false, Name=@"mm_pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int mm_pid
    {
      get { return _mm_pid; }
      set { _mm_pid = value; }
    }
    /// <summary>
    /// Collects tags this class does not declare, such as a tag 55, and writes them back on the
    /// next serialize, so a decode and re-encode keeps them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Same lazy pattern as the nested messages: the store stays null until protobuf-net asks for
    /// it with createIfMissing true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
