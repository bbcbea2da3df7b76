/*
 * Stores bits packed eight per CByte element, bit 0 being each element's most significant bit; Get
 * and Set split an index into element and bit offset, and Set grows the storage when needed.
 */
using System;

namespace Ixrora.Shared.Utils.Collections
{
    public class CBitArray
    {
        private CByte _inner = (CByte)0;
        public CBitArray() { }
        public CBitArray(CByte data) { _inner = data; }
        public Boolean Get(Int32 index)
        {
            // For index 10: 10 - 2 = 8, 8 / 8 = 1, so x is element 1, and the next line leaves 2
            // as the bit offset within it.
            Int32 x = (index - (index % 8)) / 8;
            index -= x * 8;
            if (x >= _inner.Length) throw new ArgumentException("The index is out of the array bounds.");
            // Offset 2 tests mask 0b00100000.
            return (_inner[x] & (0b10000000 >> index)) > 0;
        }
        public void Set(Int32 index, Boolean value = true)
        {
            Int32 x = (index - (index % 8)) / 8;
            index -= x * 8;
            if (x >= _inner.Length) _inner += (CByte)(x + 1 - _inner.Length);
            // Clearing ANDs with the mask XORed with 0xFF, which keeps every bit but the one at
            // the offset.
            _inner[x] = value ? (Byte)(_inner[x] | (0b10000000 >> index)) : (Byte)(_inner[x] & ((0b10000000 >> index) ^ 0xFF));
        }
        public override string ToString()
        {
            return _inner.ToString();
        }
        public CByte ToArray()
        {
            return _inner;
        }
    }
}
