/*
 * Carries a list of ResConstellationModel records as repeated field 1 of one protobuf message.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResConstellationModelList")]
  public class ResConstellationModelList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created once and exposed only through a getter, so protobuf-net appends decoded models to
    /// it. An empty list writes no bytes for tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ResConstellationModel> _list = new global::System.Collections.Generic.List<ResConstellationModel>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ResConstellationModel> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
