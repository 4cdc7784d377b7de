/// <summary>
/// States of a red envelope.
/// </summary>
public enum E_RedEnvelopeStatus
{
    REDENVELOPE_NO_USE,
}
