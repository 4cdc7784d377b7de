/*
 * Protobuf message carrying a 64-bit boss_hp, an int add_harm_times and an int boss_level in
 * fields 1 to 3. add_harm_times sits at tag 2 here but at tag 1 in SCGWarSiegeHarmTimes, so the
 * two messages cannot be decoded as each other.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCGWarSiegeStart")]
    public class SCGWarSiegeStart : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A long, the same type as boss_hp in SCGWarSiegeSync, so the value needs no narrowing
        /// when copied between them.
        /// </summary>
        private long _boss_hp;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"boss_hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long boss_hp
        {
            get { return _boss_hp; }
            set { _boss_hp = value; }
        }
        /// <summary>
        /// A raw int; zero is not written, and absence reads back as 0.
        /// </summary>
        private int _add_harm_times;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"add_harm_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int add_harm_times
        {
            get { return _add_harm_times; }
            set { _add_harm_times = value; }
        }
        /// <summary>
        /// Uses the same tag 3 as boss_level in SCGWarSiegeGTop. Zero is omitted on write and is
        /// also what an absent field reads as.
        /// </summary>
        private int _boss_level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"boss_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int boss_level
        {
            get { return _boss_level; }
            set { _boss_level = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
