using System;

namespace Ixrora.Shared.Utils.Extensions
{
    /// <summary>
    /// Битовые операции над целыми числами
    /// </summary>
    public static class BinaryOperations
    {
        /// <summary>
        /// Количество значащих бит числа (0 для нуля)
        /// </summary>
        public static int GetBitLength(ulong value)
        {
            int length = 0;
            for (; value != 0; value >>= 1) length++;
            return length;
        }

        /// <summary>
        /// Биты значения с from по to-1, сдвинутые к младшему разряду
        /// </summary>
        public static ulong GetBitRange(ulong value, int from, int to)
        {
            if (from >= 64) return 0;
            value >>= from;
            int width = to - from;
            return (width >= 64) ? value : value & ((1UL << width) - 1);
        }
    }
}
