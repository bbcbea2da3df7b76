using System;

namespace Ixrora.Shared.Utils.IO
{
    /// <summary>
    /// Интерфейс сервиса наблюдения за файлами
    /// </summary>
    public interface IFileWatcher
    {
        /// <summary>
        /// Units of these timings are not fixed by the interface; implementations define them.
        /// </summary>
        int WaitForFileTimeout { get; set; }
        int SelfCheckInterval { get; set; }
        int SelfCheckTimeout { get; set; }
        bool SelfCheckEnabled { get; set; }
        /// <summary>
        /// Каталог сообщений
        /// </summary>
        string InputLocation { get; set; }
        /// <summary>
        /// Каталог для квитанций/архива
        /// </summary>
        string OutputLocation { get; set; }
        /// <summary>
        /// Маска имени сообщения
        /// </summary>
        string FileMask { get; set; }
        void Start();
        void Stop();

        /// <summary>
        /// Действие с файлом
        /// </summary>
        Action<FileActionContainer, string, string> FileAction { get; set; }
    }
}
