/*
 * Declares two protobuf-net message contracts: one avatar record and a container that carries many
 * records under one repeated field. Every integer member lives in its own EvalueInit and is moved
 * in and out through that wrapper's m_value. String members are plain fields, and the single int
 * list switches to an EvalueListInt wrapper once it holds data. protobuf-net builds each record
 * with the parameterless constructor and then fills its properties by tag number, appending
 * repeated entries to the lists the getters return. Tags a class does not declare are kept in its
 * extension object, so they survive a read followed by a rewrite.
 */
namespace zenrelin
{
	using global::System;
	using global::System.Collections.Generic;
    using ProtoBuf;
    using ProtoBuf.Meta;
    using System.Xml.Serialization;
    #region Messages
    /// <summary>
    /// The numbers in the ProtoMember attributes identify each member on the wire; property order
    /// and names do not. Changing a number makes existing encoded data land in a different property
    /// or in the extension store.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResAvatar")]
    public class ResAvatar : global::ProtoBuf.IExtensible
    {
        #region constructor
        /// <summary>
        /// protobuf-net uses this parameterless constructor to create the record before any setter
        /// runs. The field initializers run as part of it, so every EvalueInit already exists by
        /// the time a setter writes to it.
        /// </summary>
        public ResAvatar()
        {

        }
        #endregion
        #region properties
        /// <summary>
        /// Backing store for ID. The wrapper is created when the field is declared because both
        /// accessors dereference it, and reaching m_value through a null reference would throw a
        /// NullReferenceException.
        /// </summary>
        private EvalueInit _ID = new EvalueInit();
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ID
            {
                // Reading converts with an explicit int cast, while the setter hands the int
                // straight to m_value; every int property below follows this same pattern.
                get { return (int)_ID.m_value; }
                set { _ID.m_value = value; }
            }

        private string _icon;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string icon
            {
                get { return _icon; }
                set { _icon = value; }
            }

        private string _head;
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"head", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string head
            {
                get { return _head; }
                set { _head = value; }
            }

        private string _name;
            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

        private string _prefeb;
            [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"prefeb", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string prefeb
            {
                get { return _prefeb; }
                set { _prefeb = value; }
            }

        private EvalueInit _VIPneed = new EvalueInit();
            [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"VIPneed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int VIPneed
            {
                get { return (int)_VIPneed.m_value; }
                set { _VIPneed.m_value = value; }
            }

        private EvalueInit _itemid = new EvalueInit();
            [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"itemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int itemid
            {
                get { return (int)_itemid.m_value; }
                set { _itemid.m_value = value; }
            }

        private EvalueInit _itemnum = new EvalueInit();
            [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"itemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int itemnum
            {
                get { return (int)_itemnum.m_value; }
                set { _itemnum.m_value = value; }
            }

        private EvalueInit _hp = new EvalueInit();
            [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int hp
            {
                get { return (int)_hp.m_value; }
                set { _hp.m_value = value; }
            }

        private EvalueInit _attack = new EvalueInit();
            [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int attack
            {
                get { return (int)_attack.m_value; }
                set { _attack.m_value = value; }
            }

        /// <summary>
        /// This class has no member with tag 11, so the numbering jumps from attack (10) to defense
        /// (12). A field 11 found in incoming data is kept in the extension object rather than
        /// mapped to any property.
        /// </summary>
        private EvalueInit _defense = new EvalueInit();
            [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name=@"defense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int defense
            {
                get { return (int)_defense.m_value; }
                set { _defense.m_value = value; }
            }

        private EvalueInit _magicDefense = new EvalueInit();
            [global::ProtoBuf.ProtoMember(13, IsRequired = true, Name=@"magicDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int magicDefense
            {
                get { return (int)_magicDefense.m_value; }
                set { _magicDefense.m_value = value; }
            }

        private EvalueInit _hit = new EvalueInit();
            [global::ProtoBuf.ProtoMember(14, IsRequired = true, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int hit
            {
                get { return (int)_hit.m_value; }
                set { _hit.m_value = value; }
            }

        private EvalueInit _dodge = new EvalueInit();
            [global::ProtoBuf.ProtoMember(15, IsRequired = true, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int dodge
            {
                get { return (int)_dodge.m_value; }
                set { _dodge.m_value = value; }
            }

        private EvalueInit _crit = new EvalueInit();
            [global::ProtoBuf.ProtoMember(16, IsRequired = true, Name=@"crit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int crit
            {
                get { return (int)_crit.m_value; }
                set { _crit.m_value = value; }
            }

        private EvalueInit _score = new EvalueInit();
            [global::ProtoBuf.ProtoMember(17, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int score
            {
                get { return (int)_score.m_value; }
                set { _score.m_value = value; }
            }

        private EvalueInit _sex = new EvalueInit();
            [global::ProtoBuf.ProtoMember(18, IsRequired = true, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int sex
            {
                get { return (int)_sex.m_value; }
                set { _sex.m_value = value; }
            }

        private string _head1;
            [global::ProtoBuf.ProtoMember(19, IsRequired = true, Name=@"head1", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string head1
            {
                get { return _head1; }
                set { _head1 = value; }
            }

        private EvalueInit _quality = new EvalueInit();
            [global::ProtoBuf.ProtoMember(20, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int quality
            {
                get { return (int)_quality.m_value; }
                set { _quality.m_value = value; }
            }

        /// <summary>
        /// The raw buff id list is readonly and has no setter, so deserialization can only add to
        /// this instance through what the getter returns.
        /// </summary>
        private readonly List<int> _buffid = new List<int>();
        private EvalueListInt _buffidEvalue = new EvalueListInt();
            [global::ProtoBuf.ProtoMember(21, Name=@"buffid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public List<int> buffid
            {
                get 
                { 
                    // While the list is still empty, the getter returns the raw list itself, so
                    // protobuf-net's appends during decoding go straight into _buffid.
                    if (_buffid.Count == 0) return _buffid;
                    // Once _buffid has entries and the wrapper's list reports zero items, the
                    // getter wraps _buffid in a new EvalueListInt. If the wrapper's list is later
                    // found empty again, it is rebuilt from _buffid in the same way.
                    if (_buffidEvalue.m_value.Count == 0) _buffidEvalue = new EvalueListInt(_buffid);
                    // From the first wrapped access on, callers receive the wrapper's m_value
                    // rather than _buffid. Example: after decoding buff ids 3 and 5, _buffid holds
                    // two items, the next get builds the wrapper from them, and that get and every
                    // later one return the wrapper's list.
                    return _buffidEvalue.m_value;
                }
            }

        private EvalueInit _model = new EvalueInit();
            [global::ProtoBuf.ProtoMember(22, IsRequired = true, Name=@"model", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int model
            {
                get { return (int)_model.m_value; }
                set { _model.m_value = value; }
            }

        private EvalueInit _timelimit = new EvalueInit();
            [global::ProtoBuf.ProtoMember(23, IsRequired = true, Name=@"timelimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int timelimit
            {
                get { return (int)_timelimit.m_value; }
                set { _timelimit.m_value = value; }
            }

        private EvalueInit _isvisual = new EvalueInit();
            [global::ProtoBuf.ProtoMember(24, IsRequired = true, Name=@"isvisual", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int isvisual
            {
                get { return (int)_isvisual.m_value; }
                set { _isvisual.m_value = value; }
            }

        private EvalueInit _selectbuff = new EvalueInit();
            [global::ProtoBuf.ProtoMember(25, IsRequired = true, Name=@"selectbuff", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int selectbuff
            {
                get { return (int)_selectbuff.m_value; }
                set { _selectbuff.m_value = value; }
            }

        private EvalueInit _starup = new EvalueInit();
            /// <summary>
            /// starup is the only optional scalar in this record. Because IsRequired is false and
            /// DefaultValue is 0, protobuf-net skips writing it when it is 0. When the tag is
            /// absent from the data the setter never runs, and the property keeps whatever the
            /// fresh EvalueInit holds.
            /// </summary>
            [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"starup", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [System.ComponentModel.DefaultValue((int)0)]
            public int starup
            {
                get { return (int)_starup.m_value; }
                set { _starup.m_value = value; }
            }

        /// <summary>
        /// Holds fields whose tags this class does not declare. It stays null until protobuf-net
        /// asks for it with createIfMissing set to true; Extensible.GetExtensionObject then creates
        /// it through the ref parameter and reuses it on later calls.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    
    }
  
    /// <summary>
    /// Top-level container for avatar records. Decoding it yields one ResAvatar per occurrence of
    /// repeated tag 1, in the order the records appear in the data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResAvatarList")]
    public class ResAvatarList : global::ProtoBuf.IExtensible
    {
        #region constructor
        public ResAvatarList()
        {

        }
        #endregion
        #region properties
        /// <summary>
        /// The list is readonly and has no setter, so protobuf-net fills this same instance with
        /// Add. It starts empty and stays empty when the data contains no entries.
        /// </summary>
        private readonly List<ResAvatar> _list = new List<ResAvatar>();
            [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public List<ResAvatar> list
            {
                get { return _list; }
            }

        private ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    
    }
    #endregion
    
   
}
