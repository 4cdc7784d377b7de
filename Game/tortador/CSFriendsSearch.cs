/*
 * Protobuf-net message with one required string name at tag 1, written length-prefixed as UTF-8.
 */
using System;
using ProtoBuf;

namespace tortador{  
  [Serializable, ProtoContract(Name=@"CSFriendsSearch")]
  public class CSFriendsSearch : IExtensible
  {
    private string _name;
    [ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private IExtension extensionObject;

    /// <summary>
    /// Unknown tags read from the wire are stored here and written back out on the next serialize.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
