/// <summary>
/// Where item information is shown from.
/// </summary>
public enum EInforWeight
{
    knapack,
}
