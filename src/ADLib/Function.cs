namespace ADLib
{
    /// <summary>
    /// Bit helpers shared by the data classes.
    /// </summary>
    static class Function
    {
        /// <summary>
        /// Sets bits[i] to bit i of value, bit 0 first, for every entry of the array.
        /// </summary>
        public static void IntToBinArr(int value, bool[] bits)
        {
            for (int i = 0; i < bits.Length; i++)
            {
                bits[i] = ((value >> i) & 1) == 1;
            }
        }
    }
}
