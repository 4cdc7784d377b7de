/*
 * Defines a top-level container whose only member is a repeated list of ResFlowersPrize records
 * under tag 1; an empty list writes no bytes for that field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResFlowersPrizeList")]
  public class ResFlowersPrizeList : IExtensible
  {
    private readonly List<ResFlowersPrize> _list = new List<ResFlowersPrize>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<ResFlowersPrize> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
