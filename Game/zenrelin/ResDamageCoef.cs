/*
 * Pairs a formula number with a list of integer coefficients read from protobuf data; the coef
 * getter switches between a raw list and a list held by an EvalueListInt.
 */
namespace zenrelin {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResDamageCoef")]
    public class ResDamageCoef : global::ProtoBuf.IExtensible {
        private EvalueInit _formula = new EvalueInit();
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"formula", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int formula {
            get { return _formula.m_value; }
            set { _formula.m_value = value; }
        }
        private readonly System.Collections.Generic.List<int> _coef = new System.Collections.Generic.List<int>();
        private EvalueListInt _coefEvalue = new EvalueListInt();
        [global::ProtoBuf.ProtoMember(2, Name = @"coef", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> coef {
            // While _coef is empty, the getter returns _coef itself, so anything added through it,
            // including by the deserializer, lands there. Once _coef has items, for example {5,
            // 8}, the first read builds _coefEvalue from it. Later reads return that wrapper's
            // list, and it is rebuilt only if that list becomes empty.
            get {
                if(_coef.Count == 0){
                    return _coef;
                }
                if(_coefEvalue.m_value.Count == 0) {
                    _coefEvalue = new EvalueListInt(_coef);
                }
                return _coefEvalue.m_value;
            }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
