/*
 * Defines the protobuf-net contract for one ResPve row. ID, open and suggestFight are integers in
 * EvalueInit holders, and name, mapid, doormodel and waitDoor are strings. cost, special,
 * leaderReward and memberReward are single PrizeItem values, item is a repeated PrizeItem list,
 * and param is a repeated float list. The param getter uses the same lazy scheme as the integer
 * level list of ResEquipWashChance: it returns either the raw backing list or the list of an
 * EvalueListFloat built from it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResPve")]
    public class ResPve : IExtensible
    {
        private EvalueInit _ID = new EvalueInit();
        [ProtoMember(1, IsRequired = true, Name = @"ID", DataFormat = DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private string _name;
        [ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// PrizeItem members are references with no default instance, so cost stays null until the
        /// serializer or a caller assigns it.
        /// </summary>
        private PrizeItem _cost;
        [ProtoMember(3, IsRequired = true, Name = @"cost", DataFormat = DataFormat.Default)]
        public PrizeItem cost
        {
            get { return _cost; }
            set { _cost = value; }
        }
        private readonly List<float> _param = new List<float>();
        private EvalueListFloat _paramEvalue = new EvalueListFloat();
        /// <summary>
        /// FixedSize stores each float as four raw bytes in IEEE 754 form rather than as a varint.
        /// </summary>
        [ProtoMember(4, Name = @"param", DataFormat = DataFormat.FixedSize)]
        public List<float> param
        {
            // An empty _param is returned directly so items can be added to it. Once it has
            // values, the first read wraps them in an EvalueListFloat, and later reads return that
            // wrapper's list, which is rebuilt only while its count is zero.
            get 
            {
                if (_param.Count == 0)
                    return _param;
                if (_paramEvalue.m_value.Count == 0)
                    _paramEvalue = new EvalueListFloat(_param);
                return _paramEvalue.m_value;
            }
        }
        private string _mapid;
        /// <summary>
        /// Tag numbers jump from 4 to 8 here and from 9 to 11 below. Data is matched by these
        /// numbers, not by declaration order, so changing one sends existing data to the wrong
        /// member or into extension data.
        /// </summary>
        [ProtoMember(8, IsRequired = true, Name = @"mapid", DataFormat = DataFormat.Default)]
        public string mapid
        {
            get { return _mapid; }
            set { _mapid = value; }
        }
        private PrizeItem _special;
        [ProtoMember(9, IsRequired = true, Name = @"special", DataFormat = DataFormat.Default)]
        public PrizeItem special
        {
            get { return _special; }
            set { _special = value; }
        }

        private readonly global::System.Collections.Generic.List<PrizeItem> _item = new global::System.Collections.Generic.List<PrizeItem>();
        [ProtoMember(11, Name = @"item", DataFormat = DataFormat.Default)]
        public List<PrizeItem> item
        {
            get { return _item; }
        }

        private string _doormodel;
        [ProtoMember(12, IsRequired = true, Name = @"doormodel", DataFormat = DataFormat.Default)]
        public string doormodel
        {
            get { return _doormodel; }
            set { _doormodel = value; }
        }
        private string _waitDoor;
        [ProtoMember(13, IsRequired = true, Name = @"waitDoor", DataFormat = DataFormat.Default)]
        public string waitDoor
        {
            get { return _waitDoor; }
            set { _waitDoor = value; }
        }
        private EvalueInit _open = new EvalueInit();
        [ProtoMember(14, IsRequired = true, Name = @"open", DataFormat = DataFormat.TwosComplement)]
        public int open
        {
            get { return _open.m_value; }
            set { _open.m_value = value; }
        }
        private EvalueInit _suggestFight = new EvalueInit();
        [ProtoMember(15, IsRequired = true, Name = @"suggestFight", DataFormat = DataFormat.TwosComplement)]
        public int suggestFight
        {
            get { return _suggestFight.m_value; }
            set { _suggestFight.m_value = value; }
        }

        private PrizeItem _leaderReward;
        [ProtoMember(16, IsRequired = true, Name = @"leaderReward", DataFormat = DataFormat.Default)]
        public PrizeItem leaderReward
        {
            get { return _leaderReward; }
            set { _leaderReward = value; }
        }
        private PrizeItem _memberReward;
        [ProtoMember(17, IsRequired = true, Name = @"memberReward", DataFormat = DataFormat.Default)]
        public PrizeItem memberReward
        {
            get { return _memberReward; }
            set { _memberReward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
