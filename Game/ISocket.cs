/// <summary>
/// Socket contract: connect to a URL, disconnect, close, and send raw bytes.
/// </summary>
public interface ISocket
{
    bool Connect(string url);

    bool Disconnect();

    void Close();

    bool Send(byte[] msg);
}
