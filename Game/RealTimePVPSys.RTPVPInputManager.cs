public partial class RealTimePVPSys
{
    /// <summary>
    /// Input of the local real-time PVP player; CRTPVPPlayer names its states.
    /// </summary>
    public class RTPVPInputManager
    {
        public enum PVPInputState
        {
        }
    }
}
