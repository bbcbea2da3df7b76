using System;
using System.Runtime.Serialization;

namespace Ixrora.Shared.Utils.IO
{
    /// <summary>
    /// Базовый класс для обработки исключительных сиутаций контейнера файловой операции
    ///</summary>
    public class FileSystemException: Exception
    {
        /// <summary>
        /// Конструктор по умолчанию
        /// </summary>
        public FileSystemException()
        {
        }
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        public FileSystemException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        /// <param name="innerException">Возникшее исключение</param>
        public FileSystemException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        protected FileSystemException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
