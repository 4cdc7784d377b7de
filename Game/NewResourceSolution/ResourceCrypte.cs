namespace NewResourceSolution
{
    /// <summary>
    /// 资源加解密. The shipped and updated files are plain, so Decrypte gives the data as it is.
    /// </summary>
    public class ResourceCrypte
    {
        public byte[] Decrypte(byte[] data)
        {
            return data;
        }
    }
}
