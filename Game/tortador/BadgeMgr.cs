/*
 * Defines two message contracts, StarType and Badge, each carrying a required typeID at tag 1 and
 * a required status at tag 2. Both have the same field layout, so their encoded bytes are
 * interchangeable, and only the contract name in each attribute tells them apart in a schema. Each
 * class keeps an extension object that holds fields outside its contract.
 */
namespace tortador
{
	using System;
	using ProtoBuf;
  
    [Serializable, ProtoContract(Name=@"StarType")]
	public class StarType : IExtensible
	{
        private int _typeID;
        private int _status;
        private IExtension extensionObject;
			
        public StarType() {}		

		/// <summary>
		/// Required means the field is written even when it is zero, so typeID 5 with status 0
		/// encodes as 08 05 10 00.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name=@"typeID", DataFormat = DataFormat.TwosComplement)]
        public  int typeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }
		
		[ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
        public  int status
        {
            get { return _status; }
            set { _status = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }



    [Serializable, ProtoContract(Name=@"Badge")]
	public class Badge : IExtensible
	{
        private int _typeID;
        private int _status;
        private IExtension extensionObject;
			
        public Badge() {}		

		[ProtoMember(1, IsRequired = true, Name=@"typeID", DataFormat = DataFormat.TwosComplement)]
        public  int typeID
        {
            get { return _typeID; }
            set { _typeID = value; }
        }
		
		[ProtoMember(2, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
        public  int status
        {
            get { return _status; }
            set { _status = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
}
