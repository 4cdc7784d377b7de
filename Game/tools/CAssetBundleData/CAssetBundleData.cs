/*
 * protobuf-net contracts for an asset bundle list. ResCABDataStructLs holds repeated
 * CAssetBundleDataStruct entries in field 1, and each entry has two strings and an int version as
 * fields 1 to 3.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ProtoBuf;
namespace tools.CAssetBundleData
{
    [ProtoContract(Name = "CAssetBundleDataStruct")]
   [Serializable]
    public class CAssetBundleDataStruct:IExtensible
    {
        //手机本地资源的路径
        private string _m_ressGbName;
        /// <summary>
        /// IsRequired makes protobuf-net always write the field, even when it holds its default
        /// value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "m_ressGbName", DataFormat = DataFormat.Default)]
        public string m_ressGbName
        {
            get { return _m_ressGbName; }
            set { _m_ressGbName = value; }
        }
        //oldVersion 用到的字段
        private string _m_storeAssetBundleName;
        [ProtoMember(2, IsRequired = true, Name = "m_storeAssetBundleName", DataFormat = DataFormat.Default)]
        public string m_storeAssetBundleName
        {
            get { return _m_storeAssetBundleName; }
            set { _m_storeAssetBundleName = value; }
        }
        //log 用到的字段
        private int _m_ressVersion;
        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative version takes ten bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "m_ressVersion", DataFormat = DataFormat.TwosComplement)]
        public int m_ressVersion
        {
            get { return _m_ressVersion; }
            set { _m_ressVersion = value; }
        }
        private IExtension extensionObject;

        /// <summary>
        /// Keeps fields with unknown tags so they survive a read followed by a re-write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    //cab结构列表
    [ProtoContract(Name = "ResCABDataStructLs")]
  [Serializable]
    public class ResCABDataStructLs:IExtensible
    {
        /// <summary>
        /// The list is pre-created and has no setter, so protobuf-net adds deserialized items to
        /// this existing list.
        /// </summary>
        private readonly List<CAssetBundleDataStruct> _list = new List<CAssetBundleDataStruct>();
        [ProtoMember(1, Name = "list", DataFormat = DataFormat.Default)]
        public List<CAssetBundleDataStruct> list
        {
            get
            {
                return _list;
            }
        }
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
