/*
 * Holds a message with two integer fields and a list of nested horseOne messages on protobuf tags
 * 1 to 3; protobuf-net reads and writes the properties and keeps any unrecognised tags in
 * extensionObject.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"detailHorse")]
  public class detailHorse : global::ProtoBuf.IExtensible
  {
    private int _follow;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"follow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int follow
    {
      get { return _follow; }
      set { _follow = value; }
    }
    private int _horse_hided;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"horse_hided", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int horse_hided
    {
      get { return _horse_hided; }
      set { _horse_hided = value; }
    }
    /// <summary>
    /// The list is created once and has no setter, so deserialization appends each tag-3 entry to
    /// it, and callers add to it or clear it rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<horseOne> _horses = new global::System.Collections.Generic.List<horseOne>();
    [global::ProtoBuf.ProtoMember(3, Name=@"horses", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<horseOne> horses
    {
      get { return _horses; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
