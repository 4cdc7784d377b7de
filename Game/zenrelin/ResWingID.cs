/*
 * Combines a level and a quality into one protobuf-net message with value equality, so two keys
 * built separately with the same pair reach one dictionary entry. IsRequired makes both fields go
 * on the wire even when they are zero.
 */
namespace zenrelin
{
    // 翅膀表的键：等级与品阶，可作字典键
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResWingID")]
    public class ResWingID : global::ProtoBuf.IExtensible
    {
        private EvalueInit _level = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level.m_value; }
            set { _level.m_value = value; }
        }
        private EvalueInit _quality = new EvalueInit();
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int quality
        {
            get { return _quality.m_value; }
            set { _quality.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// protobuf-net needs this to create instances, because declaring the two-argument
        /// constructor removes the implicit parameterless one.
        /// </summary>
        public ResWingID()
        {
        }

        public ResWingID(int level, int quality)
        {
            this.level = level;
            this.quality = quality;
        }

        /// <summary>
        /// Level 3 with quality 2 gives 3002. The pairs (1, 1000) and (2, 0) both give 2000, and
        /// Equals tells them apart. Setting level or quality on a key that is already in a
        /// dictionary changes its hash and strands its entry.
        /// </summary>
        public override int GetHashCode()
        {
            return level * 1000 + quality;
        }

        public override bool Equals(object obj)
        {
            var p = obj as ResWingID;
            return p != null && p.level == level && p.quality == quality;
        }
    }
}
