/*
 * Carries a command and its argument text as a message with two required string fields, cmd at tag
 * 1 and args at tag 2, each written as a length-prefixed UTF-8 field. Fields not in this contract
 * are kept in the extension object.
 */
namespace tortador
{
	using System;
	using ProtoBuf;
  
    [Serializable, ProtoContract(Name=@"CSGMExecute")]
	public class CSGMExecute : IExtensible
	{
        private string _cmd;
        private string _args;
        private IExtension extensionObject;
			
        public CSGMExecute() {}		

		[ProtoMember(1, IsRequired = true, Name=@"cmd", DataFormat = DataFormat.Default)]
        public  string cmd
        {
            get { return _cmd; }
            set { _cmd = value; }
        }
		
		[ProtoMember(2, IsRequired = true, Name=@"args", DataFormat = DataFormat.Default)]
        public  string args
        {
            get { return _args; }
            set { _args = value; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
