/// <summary>
/// Host of the L# scripted systems. The scripts are not shipped with the client build, so it only
/// takes its place in the system list.
/// </summary>
public class LSharpSys : ISystem
{
}
