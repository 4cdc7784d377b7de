/*
 * Protobuf-net message pairing an icon string with an integer rate kept in an EvalueInit wrapper.
 * ResCarnivalItem holds a repeated list of these in its hp field.
 */
using System;
using ProtoBuf;
using UnityEngine;

namespace zenrelin
{
    [Serializable, ProtoContract(Name = @"ResCarnivalHP")]
    public class ResCarnivalHP : IExtensible
    {
        /// <summary>
        /// Starts as null rather than empty, so reading icon before it is set or loaded yields
        /// null.
        /// </summary>
        private string _icon;
        [ProtoMember(1, IsRequired = true, Name = @"icon", DataFormat = DataFormat.Default)]
        public string icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        private EvalueInit _rate = new EvalueInit();
        [ProtoMember(2, IsRequired = true, Name = @"rate", DataFormat = DataFormat.TwosComplement)]
        public int rate
        {
            get { return _rate.m_value; }
            set { _rate.m_value = value; }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
