/*
 * Converts hex text into a byte array.
 */
using System;

namespace game
{
    public class NetCrypte
    {
        // "0a1B.." -> bytes; two hex characters a byte.
        public static byte[] ParseHexString(string hex)
        {
            if (string.IsNullOrEmpty(hex))
            {
                return new byte[0];
            }
            // The length is halved with rounding down, so an odd-length string loses its last
            // character; five characters give two bytes.
            byte[] ret = new byte[hex.Length / 2];
            for (int i = 0; i < ret.Length; i++)
            {
                ret[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            }
            return ret;
        }
    }
}
