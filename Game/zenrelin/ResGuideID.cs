/*
 * Forms a value-equality key from two required integers, ModuleID and ID, which are written under
 * tags 1 and 2 even when zero.
 */
namespace zenrelin
{
    // 引导表的键：模块与步骤编号，可作字典键
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGuideID")]
    public class ResGuideID : global::ProtoBuf.IExtensible
    {
        private EvalueInit _ModuleID = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ModuleID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ModuleID
        {
            get { return _ModuleID.m_value; }
            set { _ModuleID.m_value = value; }
        }
        private EvalueInit _ID = new EvalueInit();
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"ID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ID
        {
            get { return _ID.m_value; }
            set { _ID.m_value = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// This constructor is needed because declaring the two-argument constructor removes the
        /// implicit parameterless one.
        /// </summary>
        public ResGuideID()
        {
        }

        public ResGuideID(int ModuleID, int ID)
        {
            this.ModuleID = ModuleID;
            this.ID = ID;
        }

        /// <summary>
        /// The hash is ModuleID times 1000 plus ID, so ModuleID 2 and ID 15 give 2015. An ID of
        /// 1000 or more collides with the next module, which only slows lookups because Equals
        /// decides matches.
        /// </summary>
        public override int GetHashCode()
        {
            return ModuleID * 1000 + ID;
        }

        /// <summary>
        /// Returns false for null or for objects that are not ResGuideID; otherwise both ModuleID
        /// and ID must match.
        /// </summary>
        public override bool Equals(object obj)
        {
            var p = obj as ResGuideID;
            return p != null && p.ModuleID == ModuleID && p.ID == ID;
        }
    }
}
