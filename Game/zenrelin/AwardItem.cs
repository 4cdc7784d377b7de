/*
 * Describes an award entry as a protobuf message. Integers ID, openlevel, openviplevel and
 * timelimit are stored through EvalueInit wrappers. Strings ico, maintitle and subtitle start as
 * empty. Field 3 is a repeated list of AwardItemItem, and field 5 is a single optional
 * AwardItemItem. Tags 1 to 9 follow the alphabetical order of the property names, with uppercase
 * names first. The class only stores the values and checks none of them.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AwardItem")]
  public class AwardItem : global::ProtoBuf.IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
    private string _ico = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"ico", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string ico
    {
      get { return _ico; }
      set { _ico = value; }
    }
    /// <summary>
    /// No setter, so protobuf-net fills the list in place. A second read into the same instance
    /// adds to what is already there rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<AwardItemItem> _item = new global::System.Collections.Generic.List<AwardItemItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<AwardItemItem> item
    {
      get { return _item; }
    }
    private string _maintitle = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maintitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string maintitle
    {
      get { return _maintitle; }
      set { _maintitle = value; }
    }
    /// <summary>
    /// Field 5 is one nested message, unlike the list in field 3. It stays null when absent, so
    /// code reading needitem must handle null.
    /// </summary>
    private AwardItemItem _needitem;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"needitem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public AwardItemItem needitem
    {
      get { return _needitem; }
      set { _needitem = value; }
    }
    /// <summary>
    /// openlevel, openviplevel and timelimit all default to 0 when the message omits them, which is
    /// indistinguishable from an explicit 0.
    /// </summary>
    private EvalueInit _openlevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"openlevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openlevel
    {
      get { return _openlevel.m_value; }
      set { _openlevel.m_value = value; }
    }
    private EvalueInit _openviplevel = new EvalueInit();
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"openviplevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int openviplevel
    {
      get { return _openviplevel.m_value; }
      set { _openviplevel.m_value = value; }
    }
    private string _subtitle = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"subtitle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string subtitle
    {
      get { return _subtitle; }
      set { _subtitle = value; }
    }
    private EvalueInit _timelimit = new EvalueInit();
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"timelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timelimit
    {
      get { return _timelimit.m_value; }
      set { _timelimit.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
