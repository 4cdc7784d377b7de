/// <summary>
/// Text ids of fixed error messages.
/// </summary>
public enum ConstStringEnum
{
    CSE_ConnectFail,
}
