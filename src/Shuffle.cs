namespace TALLEVIO
{
    /// <summary>
    /// The packages on the update server are stored with the bytes of each adjacent pair swapped.
    /// </summary>
    public static class Shuffle
    {
        /// <summary>Swaps byte 0 with 1, 2 with 3, ...; an odd last byte stays where it is.</summary>
        public static byte[] Decode(byte[] data)
        {
            byte[] decoded = (byte[])data.Clone();
            for (int i = 0; i + 1 < data.Length; i += 2)
            {
                decoded[i] = data[i + 1];
                decoded[i + 1] = data[i];
            }
            return decoded;
        }
    }
}
