/*
 * Pairs a BUFFrandomID key with a list of BUFFID entries as one protobuf-net message, and
 * ResBUFFrandomList collects these into a table.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"BUFFrandom")]
  public class BUFFrandom : IExtensible
  {
    /// <summary>
    /// Unlike the wrapped ints, this nested message starts null until it is assigned or
    /// deserialized.
    /// </summary>
    private BUFFrandomID _ID;
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.Default)]
    public BUFFrandomID ID
    {
      get { return _ID; }
      set { _ID = value; }
    }
    /// <summary>
    /// This list is getter-only, so protobuf-net adds to this same instance on read and any entries
    /// already present remain.
    /// </summary>
    private readonly List<BUFFID> _BUFF = new List<BUFFID>();
    [ProtoMember(2, Name=@"BUFF", DataFormat = DataFormat.Default)]
    public List<BUFFID> BUFF
    {
      get { return _BUFF; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
