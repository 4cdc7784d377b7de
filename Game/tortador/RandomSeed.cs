/*
 * Carries a list of ints on protobuf-net tag 1 and nothing else. The list is read-only, never
 * null, and keeps its order.
 */
namespace tortador
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RandomSeed")]
  public class RandomSeed : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Unpacked, so each int is written as key 8 plus its varint; for example, [1, 2] becomes 08 01
    /// 08 02.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _seed = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"seed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> seed
    {
      get { return _seed; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
