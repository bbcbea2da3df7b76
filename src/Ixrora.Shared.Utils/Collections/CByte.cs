using System;
using System.Linq;

namespace Ixrora.Shared.Utils.Collections
{
    /// <summary>
    /// Массив байт с объединением и выводом в виде HEX-строки
    /// </summary>
    public class CByte
    {
        private Byte[] _data;
        public CByte(Byte[] data) { _data = data; }

        /// <summary>
        /// Массив из count нулевых байт
        /// </summary>
        public static explicit operator CByte(Int32 count)
        {
            return new CByte(new Byte[count]);
        }

        /// <summary>
        /// Объединение двух массивов
        /// </summary>
        public static CByte operator +(CByte a, CByte b)
        {
            return new CByte(a._data.Concat(b._data).ToArray());
        }

        public Int32 Length { get { return _data.Length; } }

        public Byte this[Int32 index]
        {
            get { return _data[index]; }
            set { _data[index] = value; }
        }

        public override string ToString()
        {
            return BitConverter.ToString(_data).Replace("-", "");
        }
    }
}
