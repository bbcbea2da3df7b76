/*
 * Helpers for fixed-width byte buffers and generic arrays: pad or cut a byte array to a length,
 * turn an integer into a byte array, and copy, overwrite, append or fill ranges. PadLeft,
 * PadRight, GetRange and AddRange return new arrays and leave the input unchanged, while SetRange
 * and SetValueEx write into the array they are given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixrora.Shared.Utils.Extensions
{
    public static class ArrayExtensions
    {

        /// <summary>
        /// Zeros go at the front, so {1,2} padded to 4 gives {0,0,1,2}; an array as long or longer
        /// keeps its first length bytes, so {1,2,3} cut to 2 gives {1,2}, and a negative length
        /// makes GetRange throw.
        /// </summary>
        public static byte[] PadLeft(this byte[] instance, int length)
        {
            var newBf = new List<byte>();
            newBf.AddRange(instance);
            if (instance.Length < length)
            {
                newBf.InsertRange(0, new byte[length - instance.Length]);
                instance = newBf.ToArray();
            }
            else
            {
                instance = instance.GetRange(0, length);
            }
            return instance;
        }

        /// <summary>
        /// Zeros go at the end, so {1,2} padded to 4 gives {1,2,0,0}; a longer array is cut the
        /// same way as in PadLeft.
        /// </summary>
        public static byte[] PadRight(this byte[] instance, int length)
        {
            var newBf = new List<byte>();
            newBf.AddRange(instance);
            if (instance.Length < length)
            {
                newBf.AddRange(new byte[length - instance.Length]);
                instance = newBf.ToArray();
            }
            else
            {
                instance = instance.GetRange(0, length);
            }
            return instance;
        }

        public static byte[] ToArray(this object instance)
        {
            if (
                (instance.GetType() != typeof(Byte)) &&
                (instance.GetType() != typeof(Int16)) &&
                (instance.GetType() != typeof(Int32)) &&
                (instance.GetType() != typeof(Int64)) &&
                (instance.GetType() != typeof(UInt16)) &&
                (instance.GetType() != typeof(UInt32)) &&
                (instance.GetType() != typeof(UInt64)) &&
                (instance.GetType() != typeof(byte[])) &&
                (instance.GetType() != typeof(Byte?)) &&
                (instance.GetType() != typeof(Int16?)) &&
                (instance.GetType() != typeof(Int32?)) &&
                (instance.GetType() != typeof(Int64?)) &&
                (instance.GetType() != typeof(UInt16?)) &&
                (instance.GetType() != typeof(UInt32?)) &&
                (instance.GetType() != typeof(UInt64?))
               )
            {
                throw new ArgumentException(string.Format("Type '{0}' is not valid.", instance.GetType().ToString()));
            }

            if ((instance.GetType() == typeof(Byte)) || (instance.GetType() == typeof(Byte?)))
            {
                return new byte[1] { (byte)instance };
            }

            // Convert.ToUInt64 throws OverflowException for a negative signed value, so only zero
            // or positive numbers get past this point.
            int bitlen = BinaryOperations.GetBitLength(Convert.ToUInt64(instance));
            // Values of up to 8 bits give one byte; wider values are grown to the next multiple of
            // 16 bits, e.g. 12 bits become 16 and two bytes, 17 bits become 32 and four bytes.
            bitlen = bitlen + ((bitlen > 8) ? (((bitlen % 16) > 0) ? (16 - (bitlen % 16)) : 0) : (8 - bitlen));

            byte[] buf = new byte[bitlen / 8];
            int rngfrom = 0;
            // The bit range starting at 0 lands in the last byte and each further 8 bits go one
            // byte earlier, e.g. a four-byte buffer takes bits 0-8 at index 3 and bits 24-32 at
            // index 0.
            for (int pos = buf.Length - 1; pos >= 0; pos--)
            {
                buf[pos] = (byte)(BinaryOperations.GetBitRange(Convert.ToUInt64(instance), rngfrom, rngfrom + 8));
                rngfrom += 8;
            }
            return buf;
        }

        public static T[] GetRange<T>(this T[] instance, int offset, int length)
        {
            // Copies through a List, so an offset plus length past the end throws instead of
            // clipping.
            return instance.ToList<T>().GetRange(offset, length).ToArray();
        }

        public static T[] SetRange<T>(this T[] instance, int offset, T[] value)
        {
            // Writes in place and stops at the end of instance: with length 5, offset 3 and a
            // four-item value only indices 3 and 4 are set and the rest of value is dropped.
            for (int ix = offset; ix < instance.Length & ix < (offset + value.Length); ix++)
            {
                instance[ix] = value[ix - offset];
            }
            return instance;
        }

        public static T[] AddRange<T>(this T[] instance, T[] value)
        {
            var lst = instance.ToList<T>();
            lst.AddRange(value);
            return lst.ToArray();
        }

        public static void SetValueEx<T>(this T[] instance, int index, int length, T value)
        {
            // Fills in place and clips at the array end like SetRange; a zero or negative length
            // sets nothing.
            for (int I = index; (I < instance.Length & I < (index + length)); I++)
            {
                instance[I] = value;
            }
        }
    }
}
