/*
 * Defines one protobuf-net record that combines plain strings (name, model, sound, chatContent),
 * wrapped ints (ID, chatAnim, openSystem), a wrapped float scale, and a list of ResVector3
 * positions. ResNPCList collects these records. Every member except bornPos is marked required.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace zenrelin
{
  [Serializable, ProtoContract(Name=@"ResNPC")]
  public class ResNPC : IExtensible
  {
    private EvalueInit _ID = new EvalueInit();
    [ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = DataFormat.TwosComplement)]
    public int ID
    {
      get { return _ID.m_value; }
      set { _ID.m_value = value; }
    }
  
    /// <summary>
    /// The string members have no wrapper and stay null until they are assigned or deserialized.
    /// </summary>
    private string _name;
    [ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = DataFormat.Default)]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
  
    private string _model;
    [ProtoMember(3, IsRequired = true, Name=@"model", DataFormat = DataFormat.Default)]
    public string model
    {
      get { return _model; }
      set { _model = value; }
    }
  
    /// <summary>
    /// With FixedSize the float is written as a 4-byte fixed32, so 1.5 and 0.01 take the same space
    /// on the wire.
    /// </summary>
    private EvalueFloat _scale = new EvalueFloat();
    [ProtoMember(4, IsRequired = true, Name=@"scale", DataFormat = DataFormat.FixedSize)]
    public float scale
    {
      get { return _scale.m_value; }
      set { _scale.m_value = value; }
    }
  
    private string _sound;
    [ProtoMember(5, IsRequired = true, Name=@"sound", DataFormat = DataFormat.Default)]
    public string sound
    {
      get { return _sound; }
      set { _sound = value; }
    }
  
    private string _chatContent;
    [ProtoMember(6, IsRequired = true, Name=@"chatContent", DataFormat = DataFormat.Default)]
    public string chatContent
    {
      get { return _chatContent; }
      set { _chatContent = value; }
    }
  
    /// <summary>
    /// chatAnim and openSystem are ints, and both are written as required varints.
    /// </summary>
    private EvalueInit _chatAnim = new EvalueInit();
    [ProtoMember(7, IsRequired = true, Name=@"chatAnim", DataFormat = DataFormat.TwosComplement)]
    public int chatAnim
    {
      get { return _chatAnim.m_value; }
      set { _chatAnim.m_value = value; }
    }
  
    private EvalueInit _openSystem = new EvalueInit();
    [ProtoMember(8, IsRequired = true, Name=@"openSystem", DataFormat = DataFormat.TwosComplement)]
    public int openSystem
    {
      get { return _openSystem.m_value; }
      set { _openSystem.m_value = value; }
    }
  
    /// <summary>
    /// This getter-only list can be empty, and an empty list writes no tag 9. On read, each
    /// ResVector3 is appended in wire order, so the position indexes follow the data's order.
    /// </summary>
    private readonly List<ResVector3> _bornPos = new List<ResVector3>();
    [ProtoMember(9, Name=@"bornPos", DataFormat = DataFormat.Default)]
    public List<ResVector3> bornPos
    {
      get { return _bornPos; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
