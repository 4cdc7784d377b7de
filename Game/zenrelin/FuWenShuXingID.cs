/*
 * Holds a two-number key (id and state) that protobuf-net can read and write. Equality and hashing
 * both compare only those two numbers, so the key works in a dictionary or hash set. Each int sits
 * in an EvalueInit, and the properties read and write its m_value field.
 */
using System;
using ProtoBuf;

namespace zenrelin {
  [Serializable, ProtoContract(Name="FuWenShuXingID")]
  public class FuWenShuXingID : IExtensible
  {
    public FuWenShuXingID()
    {
    }

    private EvalueInit _id = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name="id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get{ return _id.m_value;}
      set { _id.m_value = value;}
    }

    private EvalueInit _state = new EvalueInit();
    [ProtoMember(2, IsRequired = true, Name="state", DataFormat = DataFormat.TwosComplement)]
    public int state
    {
      get{ return _state.m_value;}
      set { _state.m_value = value;}
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    public FuWenShuXingID(int _ID, int _state)
    {
        id = _ID;
        state = _state;
    }

    /// <summary>
    /// Packs both numbers into one hash: id 7 and state 2 give 7002. Keys that Equals reports as
    /// equal always hash alike, since both read only id and state.
    /// </summary>
    public override int GetHashCode()
    {
        return id*1000+state;
    }

    public bool Equals(FuWenShuXingID obj)
    {
        return (obj.id == id) && (obj.state == state);
    }

    public override bool Equals(object obj)
    {
        if (obj == null)
        {
            return false;
        }

        // The as cast gives null for any other type, so the result is false rather than an
        // exception. A matching type goes on to the field-by-field check.
        var spriteSequenceID = obj as FuWenShuXingID;
        if (spriteSequenceID == null)
        {
            return false;
        }
        else
        {
            return Equals(spriteSequenceID);
        }
    }
}
}
