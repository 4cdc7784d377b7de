/*
 * Protobuf-net message with four required fields: rid (tag 1), name (tag 2), flower_id (tag 3) and
 * avatar (tag 5).
 */
using System;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"SCSendflowersReceivePushRsp")]
  public class SCSendflowersReceivePushRsp : IExtensible
  {
    private long _rid;
    private string _name;
    private int _flower_id;
    private int _avatar;
    [ProtoMember(1, IsRequired = true, Name=@"rid", DataFormat = DataFormat.TwosComplement)]
    public long rid
    {
      get { return _rid; }
      set { _rid = value; }
    }

    [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }

    [ProtoMember(3, IsRequired = true, Name=@"flower_id", DataFormat = DataFormat.TwosComplement)]
    public int flower_id
    {
      get { return _flower_id; }
      set { _flower_id = value; }
    }

    /// <summary>
    /// Tag numbers jump from 3 to 5. A field arriving with tag 4 is not mapped to any property and
    /// ends up in extensionObject, where it is preserved on rewrite.
    /// </summary>
    [ProtoMember(5, IsRequired = true, Name=@"avatar", DataFormat = DataFormat.TwosComplement)]
    public int avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }
    /// <summary>
    /// Lazily created store for fields like an incoming tag 4 that this type does not declare.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
