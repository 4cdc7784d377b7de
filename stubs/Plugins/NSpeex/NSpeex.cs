// Stand-in for the NSpeex voice codec (not NSpeex): voice is not available, so nothing is encoded or decoded.
namespace NSpeex
{
    public enum BandMode { Narrow }

    public class Bits
    {
    }

    public class SpeexEncoder
    {
        public SpeexEncoder(BandMode mode) { }
        public int Encode(short[] inData, int inOffset, int inCount, byte[] outData, int outOffset, int outCount) { return 0; }
    }

    public class SpeexDecoder
    {
        public SpeexDecoder(BandMode mode, bool enhanced) { }
        public int Decode(byte[] inData, int inOffset, int inCount, short[] outData, int outOffset, bool lostFrame) { return 0; }
    }
}
