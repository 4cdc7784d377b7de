/*
 * Carries a sweep result: a CSItem list under tag 1, an int exp under tag 2 and a list of
 * SweepHideItem groups under tag 3, each holding its own CSItem list. Items can thus appear in two
 * places, directly in dropItems and nested per group.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Sweep")]
  public class Sweep : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<tortador.CSItem> _dropItems = new global::System.Collections.Generic.List<tortador.CSItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"dropItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<tortador.CSItem> dropItems
    {
      get { return _dropItems; }
    }
    private int _exp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// Each group is a nested message with its own length prefix, so even an empty group costs two
    /// bytes: key (3 &lt;&lt; 3) | 2 = 26 and a zero length.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SweepHideItem> _hideMonsterItem = new global::System.Collections.Generic.List<SweepHideItem>();
    [global::ProtoBuf.ProtoMember(3, Name=@"hideMonsterItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SweepHideItem> hideMonsterItem
    {
      get { return _hideMonsterItem; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
