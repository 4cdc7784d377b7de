/// <summary>
/// Delegates for connect results, disconnects, raw packets and typed received messages.
/// </summary>
public delegate void ConnectCallBack(bool bConnected);
public delegate void DisconnectCallBack();
public delegate void ConnectRecvPack(byte[] pack);
public delegate void ConnectRecvProtoMsg<SCT>(SCT msg);
