/*
 * Carries four int results in varint fields 1 to 4: win_num, lose_num, layer and max_con_win_num.
 */
namespace tortador
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCTeamPvpWarEndPush")]
    public class SCTeamPvpWarEndPush : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same names as the counts in SCTeamPvpInfoRsp, but numbered 1 and 2 here instead of 7 and
        /// 8.
        /// </summary>
        private int _win_num;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"win_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int win_num
        {
            get { return _win_num; }
            set { _win_num = value; }
        }
        private int _lose_num;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lose_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lose_num
        {
            get { return _lose_num; }
            set { _lose_num = value; }
        }
        /// <summary>
        /// layer uses field 3 here, while SCTeamPvpInfoRsp names its counterpart curr_layer in
        /// field 3. Nothing links the two.
        /// </summary>
        private int _layer;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"layer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int layer
        {
            get { return _layer; }
            set { _layer = value; }
        }
        /// <summary>
        /// A separate field from con_win_num in SCTeamPvpInfoRsp, with nothing here that derives
        /// one from the other. Zero is not written.
        /// </summary>
        private int _max_con_win_num;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"max_con_win_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int max_con_win_num
        {
            get { return _max_con_win_num; }
            set { _max_con_win_num = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
