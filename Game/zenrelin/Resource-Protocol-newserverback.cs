/*
 * Declares protobuf-net contracts for a table of ResResourcesBack rows. Each row holds ID, openID,
 * rewardtype and four cost-related integers in EvalueInit holders, two strings, and a repeated
 * list of ResBackRewardItem entries that each pair an id with a num. ResResourcesBackList wraps
 * all rows under tag 1. The serializer fills the nested lists in place through get-only
 * properties, so a whole table is read in one pass from the outer list down to each reward pair.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResBackRewardItem")]
    public class ResBackRewardItem : IExtensible
    {
      /// <summary>
      /// id and num are tags 1 and 2 and are both required, so protobuf-net writes them even when
      /// their value is 0.
      /// </summary>
      private EvalueInit _id = new EvalueInit();
      [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
      public int id
      {
          get { return _id.m_value; }
          set { _id.m_value = value; }
      }

      private EvalueInit _num = new EvalueInit();
      [ProtoMember(2, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
      public int num
      {
          get { return _num.m_value; }
          set { _num.m_value = value; }
      }

      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name = @"ResResourcesBack")]
    public class ResResourcesBack : IExtensible
    {
      /// <summary>
      /// ID and openID are separate integer columns; nothing here ties one to the other or checks
      /// uniqueness across rows.
      /// </summary>
      private EvalueInit _ID = new EvalueInit();
      [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
      public int ID
      {
          get { return _ID.m_value; }
          set { _ID.m_value = value; }
      }
      private EvalueInit _openID = new EvalueInit();
      [ProtoMember(2, IsRequired = true, Name = @"openID", DataFormat = DataFormat.TwosComplement)]
      public int openID
      {
          get { return _openID.m_value; }
          set { _openID.m_value = value; }
      }
      private string _systitle;
      [ProtoMember(3, IsRequired = true, Name = @"systitle", DataFormat = DataFormat.Default)]
      public string systitle
      {
          get { return _systitle; }
          set { _systitle = value; }
      }
      /// <summary>
      /// goldcost and goldcostget, like the diamond pair below, are separately stored integers; the
      /// code derives neither from the other.
      /// </summary>
      private EvalueInit _goldcost = new EvalueInit();
      [ProtoMember(4, IsRequired = true, Name = @"goldcost", DataFormat = DataFormat.TwosComplement)]
      public int goldcost
      {
          get { return _goldcost.m_value; }
          set { _goldcost.m_value = value; }
      }
      private EvalueInit _goldcostget = new EvalueInit();
      [ProtoMember(5, IsRequired = true, Name = @"goldcostget", DataFormat = DataFormat.TwosComplement)]
      public int goldcostget
      {
          get { return _goldcostget.m_value; }
          set { _goldcostget.m_value = value; }
      }
      private EvalueInit _diamondcost = new EvalueInit();
      [ProtoMember(6, IsRequired = true, Name = @"diamondcost", DataFormat = DataFormat.TwosComplement)]
      public int diamondcost
      {
          get { return _diamondcost.m_value; }
          set { _diamondcost.m_value = value; }
      }
      private EvalueInit _diamondcostget = new EvalueInit();
      [ProtoMember(7, IsRequired = true, Name = @"diamondcostget", DataFormat = DataFormat.TwosComplement)]
      public int diamondcostget
      {
          get { return _diamondcostget.m_value; }
          set { _diamondcostget.m_value = value; }
      }
      /// <summary>
      /// rewardtype is a plain int with no enum behind it here, so any value read from the data is
      /// accepted as is.
      /// </summary>
      private EvalueInit _rewardtype = new EvalueInit();
      [ProtoMember(8, IsRequired = true, Name = @"rewardtype", DataFormat = DataFormat.TwosComplement)]
      public int rewardtype
      {
          get { return _rewardtype.m_value; }
          set { _rewardtype.m_value = value; }
      }
      private string _rewardtext;
      [ProtoMember(9, IsRequired = true, Name = @"rewardtext", DataFormat = DataFormat.Default)]
      public string rewardtext
      {
          get { return _rewardtext; }
          set { _rewardtext = value; }
      }
      /// <summary>
      /// reward has no IsRequired flag, so an empty list writes nothing. On read, the entries are
      /// appended to this readonly instance in the order they appear.
      /// </summary>
      private readonly global::System.Collections.Generic.List<ResBackRewardItem> _reward = new global::System.Collections.Generic.List<ResBackRewardItem>();
      [ProtoMember(10, Name = @"reward", DataFormat = DataFormat.Default)]
      public List<ResBackRewardItem> reward
      {
          get { return _reward; }
      }


      /// <summary>
      /// Unknown tags met while reading a row are stored here by protobuf-net and written back out
      /// on the next serialization.
      /// </summary>
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    [Serializable, ProtoContract(Name = @"ResResourcesBackList")]
    public class ResResourcesBackList : IExtensible
    {

      private readonly global::System.Collections.Generic.List<ResResourcesBack> _list = new global::System.Collections.Generic.List<ResResourcesBack>();
      [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
      public List<ResResourcesBack> list
      {
          get { return _list; }
      }

      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
