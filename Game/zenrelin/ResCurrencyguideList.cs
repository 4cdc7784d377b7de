/*
 * Wraps the Currencyguide table as one protobuf message, with every Currencyguide row carried as
 * an element of the repeated field list under tag 1.
 */
namespace zenrelin
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResCurrencyguideList")]
  public class ResCurrencyguideList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is readonly and starts empty, so a table with no rows reads as an empty list rather
    /// than null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Currencyguide> _list = new global::System.Collections.Generic.List<Currencyguide>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Currencyguide> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
