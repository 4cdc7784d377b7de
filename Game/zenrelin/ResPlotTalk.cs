/*
 * Holds one line of plot talk: Content text at tag 1 and an int From at tag 2, kept in an
 * EvalueInit holder.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPlotTalk")]
  public class ResPlotTalk : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Starts as "", so a talk line with no tag 1 gives empty text and not null.
    /// </summary>
    private string _Content = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"Content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string Content
    {
      get { return _Content; }
      set { _Content = value; }
    }
    private EvalueInit _From = new EvalueInit();
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"From", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int From
    {
      get { return _From.m_value; }
      set { _From.m_value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
