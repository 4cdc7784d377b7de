/*
 * Declares the protobuf-net message contracts of a login protocol, paired by direction: CS types
 * are built for sending and SC types are read back from replies. An outgoing message is a
 * CSPackage. Its head carries a command value and a sequence number, and its optional body holds
 * sub-requests, one nullable member per kind. An incoming SCPackage mirrors this, with an error
 * number in its head and response members in its body. The classes only store properties, so the
 * tag numbers in the ProtoMember attributes fix the wire layout and must stay stable for the other
 * end to decode them.
 */
namespace login
{
/// <summary>
/// Carried in CSPackageBody.setuserReq; tags 1 to 3 hold mac, username and pwd in that order, and
/// all three are marked required.
/// </summary>
[System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "CSLoginSetUser")]
public class CSLoginSetUser : global::ProtoBuf.IExtensible
{
  private string _mac;
  private string _username;
  private string _pwd;
  /// <summary>
  /// Holds fields read from the wire that match no tag here, so data the class does not know can
  /// survive a decode and re-encode.
  /// </summary>
  private global::ProtoBuf.IExtension extensionObject;

  /// <summary>
  /// Tag numbers, not property order, decide the wire layout; renumbering one breaks decoding of
  /// messages built by the other side.
  /// </summary>
  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "mac", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string mac
  {
    get { return _mac; }
    set { _mac = value; }
  }

  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "username", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string username
  {
    get { return _username; }
    set { _username = value; }
  }

  [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "pwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string pwd
  {
    get { return _pwd; }
    set { _pwd = value; }
  }

  /// <summary>
  /// Explicit interface member called by protobuf-net; the helper allocates extensionObject only
  /// when createIfMissing is true, so a message with no unknown fields keeps it null.
  /// </summary>
  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

  /// <summary>
  /// Carried in CSPackageBody.getuserReq with only the MAC; SCLoginGetUserRsp in
  /// SCPackageBody.getuserRsp has the matching username and pwd fields.
  /// </summary>
  [System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "CSLoginGetUser")]
public class CSLoginGetUser : global::ProtoBuf.IExtensible
{
  private string _mac;
  private global::ProtoBuf.IExtension extensionObject;

  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "mac", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string mac
  {
    get { return _mac; }
    set { _mac = value; }
  }

  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

  /// <summary>
  /// Returns the username and pwd pair under tags 1 and 2, not the 2 and 3 used for the same fields
  /// in CSLoginSetUser, so the two types are not interchangeable on the wire.
  /// </summary>
  [System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "SCLoginGetUserRsp")]
public class SCLoginGetUserRsp : global::ProtoBuf.IExtensible
{
  private string _username;
  private string _pwd;
  private global::ProtoBuf.IExtension extensionObject;

  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "username", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string username
  {
    get { return _username; }
    set { _username = value; }
  }

  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "pwd", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public string pwd
  {
    get { return _pwd; }
    set { _pwd = value; }
  }

  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

  /// <summary>
  /// Pairs two platform login requests, src and dest, each embedded as a nested message under its
  /// own tag; carried in CSPackageBody.pbindReq.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "CSPlatformBindReq")]
  public class CSPlatformBindReq : global::ProtoBuf.IExtensible {
    private CSPlatformLoginReq _src;
    private CSPlatformLoginReq _dest;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "src", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSPlatformLoginReq src
    {
      get { return _src; }
      set { _src = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "dest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSPlatformLoginReq dest
    {
      get { return _dest; }
      set { _dest = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
  
  /// <summary>
  /// Carried in CSPackageBody.punbindReq; names a platform login src plus an integer type whose
  /// values are left to the receiver.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "CSPlatformUnBindReq")]
  public class CSPlatformUnBindReq : global::ProtoBuf.IExtensible {
    private CSPlatformLoginReq _src;
    private int _type;
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "src", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CSPlatformLoginReq src {
      get { return _src; }
      set { _src = value; }
    }

    /// <summary>
    /// TwosComplement is plain varint encoding: a small non-negative value such as 1 takes one
    /// byte, while a negative value is sign-extended and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type {
      get { return _type; }
      set { _type = value; }
    }

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  /// <summary>
  /// Body of an outgoing package; every member is optional and null by default, and protobuf-net
  /// writes only the members that are set, so the receiver sees just the sub-requests filled in.
  /// Nothing here limits how many are set or ties them to the head's cmd; that pairing is left to
  /// the code that builds the package.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = "CSPackageBody")]
  public class CSPackageBody : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Starts as the empty string to match its DefaultValue, so an untouched plug_key is left off
    /// the wire and a decoded message without it still holds the empty string rather than null.
    /// </summary>
    private string _plug_key = "";
    private CSLoginVerifyReq _verifyReq;
    private CSLoginGuestReq _guestReq;
    private CSLoginRegistReq _registReq;
    private CSLoginChgPWDReq _chgPWDReq;
    private CSPlatformLoginReq _ploginReq;
    private CSLoginGetUser _getuserReq;
    private CSLoginSetUser _setuserReq;
    private CSPlatformBindReq _pbindReq;
    private CSPlatformUnBindReq _punbindReq;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// DefaultValue(null) marks null as the unset state, so a null sub-request is skipped instead
    /// of being written as an empty nested message.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "verifyReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSLoginVerifyReq verifyReq {
      get { return _verifyReq; }
      set { _verifyReq = value; }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "guestReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSLoginGuestReq guestReq {
      get { return _guestReq; }
      set { _guestReq = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "registReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSLoginRegistReq registReq {
      get { return _registReq; }
      set { _registReq = value; }
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "chgPWDReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSLoginChgPWDReq chgPWDReq {
      get { return _chgPWDReq; }
      set { _chgPWDReq = value; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "ploginReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSPlatformLoginReq ploginReq {
      get { return _ploginReq; }
      set { _ploginReq = value; }
    }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "getuserReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSLoginGetUser getuserReq {
      get { return _getuserReq; }
      set { _getuserReq = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "setuserReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSLoginSetUser setuserReq {
      get { return _setuserReq; }
      set { _setuserReq = value; }
    }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "pbindReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSPlatformBindReq pbindReq {
      get { return _pbindReq; }
      set { _pbindReq = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = "punbindReq", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public CSPlatformUnBindReq punbindReq {
      get { return _punbindReq; }
      set { _punbindReq = value; }
    }
    /// <summary>
    /// Tag 10 is the highest here although its field is declared first; only tag numbers matter on
    /// the wire, so new members need unused numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = "plug_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string plug_key {
      get { return _plug_key; }
      set { _plug_key = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

/// <summary>
/// Body of a server reply; as in the outgoing body, each response member is optional and stays null
/// when the server did not send it, so readers must test it before use.
/// </summary>
[System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "SCPackageBody")]
public class SCPackageBody : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// Three response slots under tags 1 to 3; which one is filled for a given reply is not decided
  /// by this class.
  /// </summary>
  private SCLoginGetRandRsp _getRandRsp;
  private SCLoginTockenRsp _tokenRsp;
  private SCLoginGetUserRsp _getuserRsp;
  private global::ProtoBuf.IExtension extensionObject;

  [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "getRandRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public SCLoginGetRandRsp getRandRsp
  {
    get { return _getRandRsp; }
    set { _getRandRsp = value; }
  }

  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "tokenRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public SCLoginTockenRsp tokenRsp
  {
    get { return _tokenRsp; }
    set { _tokenRsp = value; }
  }

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "getuserRsp", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public SCLoginGetUserRsp getuserRsp
  {
    get { return _getuserRsp; }
    set { _getuserRsp = value; }
  }

  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Head of every outgoing package; cmd and seq are both required, so each is written even when its
/// value is zero.
/// </summary>
[System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "CSPackageHead")]
public class CSPackageHead : global::ProtoBuf.IExtensible
{
  /// <summary>
  /// CS_CMD is an enum written as its integer value; the same enum types the cmd of both the
  /// outgoing and the incoming head.
  /// </summary>
  private CS_CMD _cmd;
  private int _seq;
  private global::ProtoBuf.IExtension extensionObject;

  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public CS_CMD cmd
  {
    get { return _cmd; }
    set { _cmd = value; }
  }

  /// <summary>
  /// Required here at tag 2, whereas the reply head keeps its seq optional at tag 3.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int seq
  {
    get { return _seq; }
    set { _seq = value; }
  }

  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

  /// <summary>
  /// Head of a reply; a required errno at tag 2 pushes seq to tag 3, so the two heads share only
  /// cmd at tag 1 and differ in layout after it.
  /// </summary>
  [System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "SCPackageHead")]
public class SCPackageHead : global::ProtoBuf.IExtensible
{
  private CS_CMD _cmd;
  private int _errno;
  /// <summary>
  /// Explicit default(int) matches the DefaultValue below, so a seq of 0 is not written and an
  /// absent seq decodes as 0; a reply carrying seq 0 and one carrying no seq look the same here.
  /// </summary>
  private int _seq = default(int);
  private global::ProtoBuf.IExtension extensionObject;

  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "cmd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public CS_CMD cmd
  {
    get { return _cmd; }
    set { _cmd = value; }
  }

  [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "errno", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  public int errno
  {
    get { return _errno; }
    set { _errno = value; }
  }

  [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "seq", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  [global::System.ComponentModel.DefaultValue(default(int))]
  public int seq
  {
    get { return _seq; }
    set { _seq = value; }
  }

  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Top-level outgoing message: head is required and body optional, so a command without payload can
/// be sent with body left null.
/// </summary>
[System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "CSPackage")]
public class CSPackage : global::ProtoBuf.IExtensible
{
  private CSPackageHead _head;
  private CSPackageBody _body;
  private global::ProtoBuf.IExtension extensionObject;

  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "head", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public CSPackageHead head
  {
    get { return _head; }
    set { _head = value; }
  }

  /// <summary>
  /// Left null, the body is omitted entirely and the package is just its head.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "body", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public CSPackageBody body
  {
    get { return _body; }
    set { _body = value; }
  }

  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
}

/// <summary>
/// Top-level reply message with a required head and optional body, plus hashing and equality keyed
/// on the head's command alone.
/// </summary>
[System.Serializable]
[global::ProtoBuf.ProtoContract(Name = "SCPackage")]
public class SCPackage : global::ProtoBuf.IExtensible
{
  private SCPackageHead _head;
  private SCPackageBody _body;
  private global::ProtoBuf.IExtension extensionObject;

  [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "head", DataFormat = global::ProtoBuf.DataFormat.Default)]
  public SCPackageHead head
  {
    get { return _head; }
    set { _head = value; }
  }

  /// <summary>
  /// Null when the reply has no payload, for example when only the head's errno matters to the
  /// caller.
  /// </summary>
  [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "body", DataFormat = global::ProtoBuf.DataFormat.Default)]
  [global::System.ComponentModel.DefaultValue(null)]
  public SCPackageBody body
  {
    get { return _body; }
    set { _body = value; }
  }

  global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Hash is the command's integer value, which keeps it consistent with Equals below; it reads
    /// head.cmd, so head must be set before the package is hashed.
    /// </summary>
    public override int GetHashCode() {
        return (int)head.cmd;
    }

    /// <summary>
    /// Compares only head.cmd and ignores errno, seq and body, so two replies with the same command
    /// but seq 5 and seq 6 count as equal, and a HashSet of SCPackage keeps only the first one
    /// added.
    /// </summary>
    public bool Equals(SCPackage obj) {
        return obj.head.cmd == head.cmd;
    }

    /// <summary>
    /// Override used by collections and object.Equals; it returns false for null or any object that
    /// is not an SCPackage and otherwise defers to the typed overload.
    /// </summary>
    public override bool Equals(object obj) {
        if (obj == null) {
            return false;
        }

        // The as cast yields null for other types instead of throwing, and the next check turns
        // that into false.
        SCPackage objAsPerson = obj as SCPackage;
        if (objAsPerson == null) {
            return false;
        }
        return Equals(objAsPerson);
    }
}

}

    /// <summary>
    /// Declared after the login namespace closes, so it lives in the global namespace; it has no
    /// members beyond an empty public constructor.
    /// </summary>
    public class ProtobufSys
    {
        public ProtobufSys()
        {
        }
    }
