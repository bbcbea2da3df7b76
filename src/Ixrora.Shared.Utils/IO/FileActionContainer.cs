using System;
using System.IO;
using Ixrora.Shared.Utils.Extensions;

namespace Ixrora.Shared.Utils.IO
{
    /// <summary>
    /// Контейнер основных операций для обработки файла
    /// </summary>
    public class FileActionContainer
    {
        /// <summary>
        /// Дата/Время открытия файла
        /// </summary>
        public DateTime FileOpenedDate { get; set; }
        /// <summary>
        /// Дата/Время события
        /// </summary>
        public DateTime EventDate { get; set; }
        /// <summary>
        /// Название файла
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Открытый поток файла
        /// </summary>
        public Stream Stream { get; set; }
        /// <summary>
        /// Удаление файла
        /// </summary>
        public void DeleteFile()
        {
            // The stream must be closed first because the agent opened it with FileShare.None,
            // which blocks the delete.
            if (this.Stream != null)
                this.Stream.Close();
            System.IO.File.Delete(this.FileName);
        }
        /// <summary>
        /// Перенос файла
        /// </summary>
        /// <param name="outDir">Директория переноса</param>
        public void MoveFileTo(string outDir)
        {
            if (this.Stream != null)
                this.Stream.Close();
            // The name is prefixed with the current time to the millisecond, e.g.
            // 2024-05-01T093015.123-req.xml, so repeated names rarely clash; an existing target
            // makes Move throw.
            string outFileName = System.IO.Path.Combine(outDir, string.Format("{0}-{1}", DateTime.Now.ToString("yyyy-MM-ddTHHmmss.FFF"), System.IO.Path.GetFileName(this.FileName)));
            System.IO.File.Move(this.FileName, outFileName);
        }
    }
}
