/*
 * Defines a top-level container holding a repeated list of Guowuguan records under tag 1, which
 * protobuf-net fills in place on read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResGuowuguanList")]
  public class ResGuowuguanList : IExtensible
  {
    private readonly List<Guowuguan> _list = new List<Guowuguan>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Guowuguan> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
