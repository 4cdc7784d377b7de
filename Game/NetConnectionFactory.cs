/// <summary>
/// Creates a plain CNetConnection with the given name, typed as NetConnectionBase.
/// </summary>
public class NetConnectionFactory
{
	public static NetConnectionBase CreateConnection(string name)
	{
		return new CNetConnection(name);
	}
}
