/*
 * Watches an input directory and hands each new file, once it can be opened exclusively, to the
 * FileAction callback together with the output and error directories. Created events and files
 * already present at Start go into a QueuedInvoker, whose thread calls OnFileCreated through a
 * handler built for that method; OnFileCreated then waits for the file on a thread-pool thread.
 * Locations, mask and timeouts are read by Start, so they must be set before it. With
 * SelfCheckEnabled, a background thread keeps writing a marker file into the input directory and
 * restarts the agent when the watcher stops consuming it.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Linq;
using Ixrora.Shared.Utils.Extensions;
using System.Security.Permissions;
using Ixrora.Shared.Utils.IO.Reflection;

namespace Ixrora.Shared.Utils.IO
{
    /// <summary>
    /// Обработка входящих файлов запросов
    /// </summary>
    [FileIOPermissionAttribute(SecurityAction.Demand, AllFiles = FileIOPermissionAccess.AllAccess, AllLocalFiles = FileIOPermissionAccess.AllAccess)]
    [IsolatedStorageFilePermissionAttribute(SecurityAction.Demand)]
    public class FileWatcherAgent: IFileWatcher
    {
        private const string ERROR_INPUT = "Не задана директория входящих запросов";
        private const string ERROR_OUTPUT = "Не задана директория исходящих запросов";
        private const string ERROR_OUTPUT_ERROR = "Не задана директория для ошибочных запросов";

        /// <summary>
        /// Маска файлов
        /// </summary>
        private string _filter;

        /// <summary>
        /// Дирректория для входящих файлов
        /// </summary>
        private string _input;

        /// <summary>
        /// Дирректория для исходящих файлов
        /// </summary>
        private string _output;

        /// <summary>
        /// Дирректория для ошибочных файлов
        /// </summary>
        private string _outputErrors;

        /// <summary>
        /// Объект слжебаного наблюдения за файлами
        /// </summary>
        private FileSystemWatcher _watcher;


        /// <summary>
        /// Очередь отложенных вызовов
        /// </summary>
        private QueuedInvoker _queue;

        /// <summary>
        /// Делегат вызова откладвоенного метода
        /// </summary>
        private QueuedInvokerHandler _handler;

        /// <summary>
        /// Конструктор
        /// </summary>
        public FileWatcherAgent()
        {
            this._filter = "*.*";
            this._queue = new QueuedInvoker();
            // By default the three directories sit next to the loaded assembly, as REQ_INPUT,
            // REQ_OUTPUT and REQ_OUTPUT_ERR.
            this._input = StringIOExtesions.PathCombine(StringIOExtesions.PathGetFullDirectoryName(GetType().Assembly.Location), "REQ_INPUT");
            this._output = StringIOExtesions.PathCombine(StringIOExtesions.PathGetFullDirectoryName(GetType().Assembly.Location), "REQ_OUTPUT");
            this._outputErrors = StringIOExtesions.PathCombine(StringIOExtesions.PathGetFullDirectoryName(GetType().Assembly.Location), "REQ_OUTPUT_ERR");
            // Built once per agent; each queued item calls it with this agent as target and the
            // event args as the only parameter.
            this._handler = QueuedEmitHandler.GetMethodInvoker(QueuedEmitHandler.GetObjectMethod(this, "OnFileCreated"));

            //Сервисные параметры управления ожиданием
            WaitForFileTimeout = 1200000; //Время ожидания освобождения файла за пределами которого файл окончательно перемещается в каталог ошибок
            SelfCheckTimeout = 20000; //Время выделяемое на проверку функционирования механики перемещения файлво
            SelfCheckInterval = 10000; //Время ожидания перед проверкой инициации обработчика файлов
            SelfCheckEnabled = false;
        }

        /// <summary>
        /// Метод запуска агента
        /// </summary>
        public void Start()
        {
            // Each location is passed by ref, so Check may replace the stored path before the
            // watcher is built on _input.
            DirAccessor.Check(ref this._input);
            DirAccessor.Check(ref this._output);
            DirAccessor.Check(ref this._outputErrors);

            // Drops any watcher left from an earlier Start so two watchers do not raise events for
            // the same directory.
            if (this._watcher != null)
                this._watcher.Dispose();
            this._watcher = null;

            this._watcher = new FileSystemWatcher(this._input);
            // Only name changes are watched, so Created fires for new files and folders; the
            // File.Exists test in the handler drops folders.
            this._watcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;
            this._watcher.Filter = this._filter;

            // Shared by the Created handler and the self-check thread of this Start call, with
            // fresh copies on each restart; the lock keeps the flag, the marker name and the
            // marker write consistent with the handler's comparison.
            bool check_for_name = false; string check_file_name = string.Empty;
            object locked = new object();

            _watcher.Created += new FileSystemEventHandler((sender, e) =>
            {
                if (e.ChangeType != WatcherChangeTypes.Created) return;
                if (!File.Exists( e.FullPath)) return;

                // While a check is pending, a Created event whose path matches the marker name,
                // ignoring case, is deleted instead of queued, and that deletion tells the check
                // thread the watcher works; a failed delete leaves the flag set.
                if(check_for_name)
                    lock (locked)
                    {
                        if (!string.IsNullOrEmpty(check_file_name) && check_file_name.ToLower() == e.FullPath.ToLower())
                        {
                            try
                            {
                                File.Delete(e.FullPath);
                                check_for_name = false;
                            }
                            catch { }
                        }
                        else
                            this._queue.QueueItem(this, this._handler, new object[] { e });
                    }
                else
                    this._queue.QueueItem(this, this._handler, new object[] { e });
            });

            // The queue thread runs before anything is queued; files already in the input
            // directory go in as synthetic Created events, so leftovers take the same path as new
            // files.
            this._queue.Start();
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(this._input);
                dirInfo.GetFiles(this._filter).ToList().ForEach(f =>
                {
                    // Markers ending in .ag.selfcheck left by an earlier check are deleted rather
                    // than processed.
                    if (!Path.GetExtension(f.FullName).EndsWith("selfcheck"))
                        this._queue.QueueItem(this, this._handler, new object[] { new FileSystemEventArgs(WatcherChangeTypes.Created, this._input, f.Name) });
                    else
                        try
                        {
                            File.Delete(f.FullName);
                        }
                        catch { }
                });
            }
            catch { }

            this._watcher.EnableRaisingEvents = true;

            if(SelfCheckEnabled)
            {
                // Values are corrected before use, e.g. an interval of 0 becomes 10000 ms, and a
                // timeout of 5000 then lies below it and becomes 20000 ms.
                if (SelfCheckInterval <= 0) SelfCheckInterval = 10000;
                if (SelfCheckTimeout < SelfCheckInterval) SelfCheckTimeout = SelfCheckInterval * 2;
                var watcher = this._watcher;
                var chkThread = new Thread(new ThreadStart(() =>
                {
                    bool restart = false;
                    // Each round sleeps the interval, writes a marker and checks it after the
                    // timeout; a working watcher has deleted it by then and the loop goes on,
                    // while a marker still present ends the loop. With the defaults a round takes
                    // about 30 seconds.
                    do
                    {
                        Thread.Sleep(SelfCheckInterval);
                        check_file_name = string.Format("{0}.ag.selfcheck",Path.GetRandomFileName().FileGetFileNameWithoutExtension());
                        check_file_name = _input.PathCombine(check_file_name);
                        lock (locked)
                        {
                            // The flag is set before the marker exists, so it is already true when
                            // the marker's Created event reaches the handler.
                            check_for_name = true;
                            check_file_name.WriteAsTextFile("<SelfCheck/>", Encoding.UTF8, false);
                        }
                        Thread.Sleep(SelfCheckTimeout);
                        check_for_name = false;
                    }
                    while (!File.Exists(check_file_name));
                    // Перезапуск только если агент не был остановлен или перезапущен после
                    // старта проверки
                    restart = (watcher == this._watcher);
                    if(restart)
                    {
                        // Start builds a new watcher, rescans the input directory so files missed
                        // meanwhile are queued, removes the stale marker and starts a new check
                        // thread.
                        Stop();
                        Start();
                    }
                }));
                chkThread.Name = "Проверка функционирования Ixrora.Cies.Ag.FileWatcher";
                chkThread.IsBackground = true;
                chkThread.Start();
            }
        }

        /// <summary>
        /// Метод остановки агента
        /// </summary>
        public void Stop()
        {

            if (this._watcher != null)
            {
                this._watcher.EnableRaisingEvents = false;
                this._watcher.Dispose();
                this._watcher = null;
            }
            // The queue thread flushes the items still queued once as it exits.
            this._queue.Stop();
        }

        /// <summary>
        /// Asks the security manager whether write access is granted to the drive root by default,
        /// or to path itself when RootOnly is false, and throws FileSystemException if not.
        /// </summary>
        public void CheckIOAccessWrite(string path, bool RootOnly = true)
        {
            FileIOPermission perm = new FileIOPermission(FileIOPermissionAccess.Write, RootOnly ? System.IO.Path.GetPathRoot(path) : path);
            if (!System.Security.SecurityManager.IsGranted(perm))
            {
                throw new FileSystemException(string.Format(RootOnly ? "Нет доступа на запись к диску [{0}]." : "Нет доступа на запись к директории", RootOnly ? Path.GetPathRoot(path) : path));
            }
        }

        public void GrantIOAccessForCurrentUser(string path, bool RootOnly = false)
        {
            System.Security.Principal.NTAccount account = new System.Security.Principal.NTAccount(System.Environment.UserName);
            DirectoryInfo dirInfo = new DirectoryInfo(RootOnly ? Path.GetPathRoot(path) : path);
            System.Security.AccessControl.DirectorySecurity sec = dirInfo.GetAccessControl();
            // Grants the current user full control on the given folder by default, on the drive
            // root only with RootOnly.
            sec.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(account.Value, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));
            dirInfo.SetAccessControl(sec);
        }

        /// <summary>
        /// Обработчик входящих файлов
        /// </summary>
        /// <param name="e"></param>
        public void OnFileCreated(FileSystemEventArgs e)
        {

            // The wait runs on the thread pool so the queue thread is not held while a file stays
            // locked, and several files can wait at once; the state passed in is e itself.
            ThreadPool.QueueUserWorkItem(new WaitCallback((state) =>
            {
                FileSystemEventArgs args = state as FileSystemEventArgs;
                if (args != null)
                {
                    DateTime lTime = DateTime.Now;
                    bool fBusy = true;
                    Stream fStream = null;

                    // EventDate is when this worker started and FileOpenedDate is set only after
                    // the open succeeds, so their difference is the time spent waiting for the
                    // lock.
                    var fContainer = new FileActionContainer { EventDate = DateTime.Now, FileName = e.FullPath };

                    while (fBusy) //Пока файл заблокирован
                    {
                        // WaitForFileTimeout is in milliseconds; the default 1200000 allows 20
                        // minutes of attempts, after which the method returns with the file left
                        // in the input directory and FileAction never called.
                        if ((DateTime.Now - lTime).TotalMilliseconds > WaitForFileTimeout)  //Проверка времени ожидания файла
                        {
                            break; //Выход из цикла ожидания файла
                        }

                        try
                        {
                            // ReadWrite with FileShare.None succeeds only once no other handle
                            // holds the file, e.g. after a writer has finished copying it in; each
                            // failure is swallowed and retried.
                            fStream = new FileStream(e.FullPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                        }
                        catch { }
                        finally
                        {
                            if (fStream != null)
                                fBusy = false;
                        }
                        // The sleep also runs after a successful open, so each file reaches
                        // FileAction at least one second after its worker started.
                        Thread.Sleep(1000);
                    }
                    if (fBusy) // Если файл заблокирован
                        return;

                    fContainer.Stream = fStream;
                    fContainer.FileOpenedDate = DateTime.Now;
                    if (this.FileAction != null)
                    {
                        // FileAction takes ownership of the open stream and must close it, usually
                        // through MoveFileTo or DeleteFile; if it throws, the stream is closed here
                        // and the file is left where it is.
                        try
                        {
                            this.FileAction.Invoke(fContainer, this._output, this._outputErrors);
                        }
                        catch
                        {
                            fStream.Close();
                        }
                    }
                    else
                        if (fStream != null) { fStream.Close(); fStream.Dispose(); }

                }
            }), e);
        }

        /// <summary>
        /// Временной диапазон ожидания открытия файла до признания ошибки открытия
        /// </summary>
        public int WaitForFileTimeout { get; set; }

        /// <summary>
        /// These three are read only by Start, so a change takes effect at the next Start; timeouts
        /// are in milliseconds.
        /// </summary>
        public bool SelfCheckEnabled { get; set; }

        public int SelfCheckTimeout { get; set; }

        public int SelfCheckInterval { get; set; }

        /// <summary>
        /// Директория для входящих файлов
        /// </summary>
        public string InputLocation
        {
            get { return this._input; }
            set { this._input = value; }
        }

        /// <summary>
        /// Директория для исходящих файлов
        /// </summary>
        public string OutputLocation
        {
            get { return this._output; }
            set { this._output = value; }
        }

        /// <summary>
        /// Директория для ошибочных файлов
        /// </summary>
        public string OutputErrorLocation
        {
            get { return this._outputErrors; }
            set { this._outputErrors = value; }
        }

        /// <summary>
        /// Маска файлов
        /// </summary>
        public string FileMask
        {
            get { return _filter; }
            set { this._filter = value; }
        }

        /// <summary>
        /// Called on thread-pool threads, possibly for several files at the same time, so the
        /// callback must allow concurrent calls.
        /// </summary>
        public Action<FileActionContainer, string, string> FileAction { get; set; }

    }
}
