/*
 * Plain data holders that describe server endpoints: logic servers by IP, port and ID, and regions
 * with their game and login addresses. Only the logic-server node is marked Serializable.
 */
using System;
using System.Net.Security;

//逻辑服列表表节点
[Serializable]
public class CServerConfigNodeLogic
{
    public string	logicIP;		//!< 逻辑服务器IP
    public int	logicPort;		//!< 逻辑服务器端口
    public int logicID;         //!< 逻辑服务器ID

    //构造函数
    public CServerConfigNodeLogic(string _logicIp, int _logicPort, int _logicID)
	{
		logicIP		= _logicIp;
		logicPort	= _logicPort;
		logicID		= _logicID;
	}
};

//服务器列表配置单个节点
public class CServerConfigNode
{
	/*!
	 *  \brief  构造函数
	 */
	public CServerConfigNode(string _name, string _addr, string _ip, int _port, string _loginAddr, string _loginIP, int _loginPort)
	{
	    // The parameter order (name, addr, ip, port, loginAddr, loginIP, loginPort) differs from
	    // the field order, so callers must pass addr before ip and loginAddr before loginIP.
	    name            = _name;
		ip				= _ip;
		port			= _port;
		loginIP			= _loginIP;
		loginPort		= _loginPort;
		addr			= _addr;
		loginAddr		= _loginAddr;
	}

	public string	name;			//!< 大区名字.
	public string	ip;				//!< 服务器IP
	public int	    port;			//!< 服务器端口
	public string	addr;			//!< 服务器地址
	public string	loginAddr;		//!< 登陆服务器地址
	public string	loginIP;		//!< 登陆服务器IP
	public int    	loginPort;		//!< 登陆服务器端口
}
