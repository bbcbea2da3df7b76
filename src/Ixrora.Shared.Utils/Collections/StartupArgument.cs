using System;

namespace Ixrora.Shared.Utils.Collections
{
    /// <summary>
    /// Встроенный конвертер для стандартных типов
    /// </summary>
    public class StartupArgument
    {
        private object data;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="Data"></param>
        public StartupArgument(object Data)
        {
            data = Data;
        }

        /// <summary>
        /// Преобразование данных к строковому типу
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static implicit operator string(StartupArgument value)
        {
            // A null StartupArgument reference throws here because value itself is not checked.
            return ((value.data == null) || !(value.data is string)) ? null : (string)value.data;
        }

        /// <summary>
        /// Преобразование данных к типу Integer
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static implicit operator int(StartupArgument value)
        {
            // Non-string data gives 0; a string that is not a number throws from Convert.
            return ((value.data == null) || !(value.data is string)) ? 0 : Convert.ToInt32(value.data);
        }

        /// <summary>
        /// Преобразование данных к типу UInt32
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static implicit operator uint(StartupArgument value)
        {
            // Parsed as long and then truncated to 32 bits, so out-of-range input wraps around
            // instead of throwing.
            long rval = (value.data != null && value.data is string) ? long.Parse((string)value.data) : 0;
            return (uint)rval;
        }

        /// <summary>
        /// Преобразование данных к типу UInt64
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static implicit operator ulong(StartupArgument value)
        {
            // Negative or non-numeric strings throw from Convert.
            return ((value.data == null) || !(value.data is string)) ? 0 : Convert.ToUInt64(value.data);
        }

        /// <summary>
        /// Приведение к строке
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return (data == null) ? "<NULL>" : data.ToString();
        }

    }
}
