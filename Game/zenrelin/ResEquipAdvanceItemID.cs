/*
 * Builds a value-equality key from two required integers, pos and level, which are always written
 * under tags 1 and 2, even when zero.
 */
namespace zenrelin
{
    // 装备进阶表的键：部位与等级，可作字典键
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResEquipAdvanceItemID")]
    public class ResEquipAdvanceItemID : global::ProtoBuf.IExtensible
    {
        private EvalueInit _pos = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pos
        {
            get { return _pos.m_value; }
            set { _pos.m_value = value; }
        }
        private EvalueInit _level = new EvalueInit();
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Declaring the two-argument constructor removes the implicit one, so this empty
        /// constructor keeps new ResEquipAdvanceItemID() available.
        /// </summary>
        public ResEquipAdvanceItemID()
        {
        }

        public ResEquipAdvanceItemID(int pos, int level)
        {
            this.pos = pos;
            this.level = level;
        }

        /// <summary>
        /// The hash is pos times 1000 plus level, so pos 3 and level 12 give 3012. A level of 1000
        /// or more collides with the next pos, which only slows lookups because Equals decides
        /// matches. Changing pos or level while the object is a dictionary key loses the entry.
        /// </summary>
        public override int GetHashCode()
        {
            return pos * 1000 + level;
        }

        /// <summary>
        /// Matches any ResEquipAdvanceItemID, subclasses included, that has the same pos and level;
        /// null and other types give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var p = obj as ResEquipAdvanceItemID;
            return p != null && p.pos == pos && p.level == level;
        }
    }
}
