// Stand-in for the old SharpZipLib's Checksums.Crc32 (not the library): hands on to the served
// SharpZipLib's Checksum.Crc32.
namespace ICSharpCode.SharpZipLib.Checksums
{
    public class Crc32
    {
        readonly ICSharpCode.SharpZipLib.Checksum.Crc32 m_crc = new ICSharpCode.SharpZipLib.Checksum.Crc32();

        public long Value { get { return m_crc.Value; } }

        public void Reset() { m_crc.Reset(); }

        public void Update(byte[] buffer) { m_crc.Update(buffer); }
    }
}
