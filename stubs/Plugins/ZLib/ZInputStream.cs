// Stand-in for ComponentAce's zlib ZInputStream (not the library): inflates a zlib stream with SharpZipLib.
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace ComponentAce.Compression.Libs.zlib
{
    public class ZInputStream : InflaterInputStream
    {
        public ZInputStream(Stream input) : base(input) { }

        public int read(byte[] b, int off, int len)
        {
            int n = Read(b, off, len);
            return n > 0 ? n : -1;
        }
    }
}
