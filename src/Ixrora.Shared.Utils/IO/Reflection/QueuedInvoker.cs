using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Ixrora.Shared.Utils.IO.Reflection
{
    /// <summary>
    /// Элемент исполнения отложенных вызовов
    /// </summary>
    public class QueuedInvoker
    {

        /// <summary>
        /// Pairs a queue with a flag that marks it as being drained by the worker thread.
        /// </summary>
        public class QueueHolder
        {

            Queue _queue;
            bool _IsBusy;

            public QueueHolder(Queue queue)
            {
                _IsBusy = false;
                _queue = queue;
            }

            public Queue Queue { get { return _queue; } }

            public bool IsBusy
            {
                get { return _IsBusy; }
                // Only the setter takes the lock; reads are unsynchronised.
                set { lock (this) { _IsBusy = value; } }
            }

        }

        public class QueueCollection : List<QueueHolder>
        {

            private static object _lock;
            static QueueCollection()
            {
                if (_lock == null)
                {
                    _lock = new object();
                }
            }

            public QueueCollection(int MaxQueues)
            {
                for (int ix = 0; ix < MaxQueues; ix++)
                {
                    this.Add(new QueueHolder(Queue.Synchronized(new Queue())));
                }
            }


            /// <summary>
            /// Returns the first holder not marked busy, or null when every holder is busy.
            /// </summary>
            public QueueHolder GetFreeQueueSafe()
            {
                lock (_lock)
                {
                    foreach (QueueHolder qHolder in this)
                    {
                        if (!qHolder.IsBusy)
                        {
                            return qHolder;
                        }
                    }
                }
                return null;
            }

        }

        /// <summary>
        /// Объект синхронизации доступа к очередям
        /// </summary>
        private static object _lock;

        /// <summary>
        /// Максимальное количество очередей
        /// </summary>
        private static int qMaxQueues = 1500;

        /// <summary>
        /// Поток обработки очередей
        /// </summary>
        private Thread qThread;

        /// <summary>
        /// Проверка состояния запущенного потока
        /// </summary>
        private bool qRunning;

        /// <summary>
        ///  Локальная коллекция хранения куеей
        /// </summary>
        private QueueCollection _queues;

        /// <summary>
        /// Текущая очередь для добавления элементов
        /// </summary>
        private QueueHolder _current;

        static QueuedInvoker()
        {
            if (QueuedInvoker._lock == null)
            {
                QueuedInvoker._lock = new object();
            }
        }


        /// <summary>
        /// Конструктор
        /// </summary>
        public QueuedInvoker()
        {
            // All 1500 queues are created up front; the first one receives items until the worker
            // swaps it out.
            this._queues = new QueueCollection(qMaxQueues);
            this._current = this._queues[0];
        }

        /// <summary>
        /// Запуск потока
        /// </summary>
        public void Start()
        {
            // Every 50 ms the worker swaps the queue that takes new items for a free one and
            // drains the old one on this thread, so items queued during a drain wait for the next
            // round.
            this.qThread = new Thread(new ThreadStart(() =>
            {
                Thread.Sleep(2);
                while(qRunning)
                {
                    if (!qRunning) break;
                    QueueHolder qOld;
                    QueueHolder qNew = null;
                    // The current holder is marked busy first, so that it is not handed out again
                    // as the new one.
                    qOld = this._current;
                    qOld.IsBusy = true;
                    lock (_lock)
                    {
                        qNew = this._queues.GetFreeQueueSafe();
                    }
                    // If no free holder was found, _current becomes null and later QueueItem calls
                    // throw.
                    this._current = qNew;
                    this.Flush(ref qOld);
                    Thread.Sleep(50);
                }
                // A final drain runs after Stop so items queued before stopping still execute.
                if (this._current != null) this.Flush(ref this._current);
            }));
            // Set before the thread starts, otherwise the loop would see false and exit at once.
            this.qRunning = true;
            this.qThread.Start();
        }

        /// <summary>
        /// Остановка потока
        /// </summary>
        public void Stop()
        {
            this.qRunning = false;
        }

        /// <summary>
        /// Добавление элемента для урегулированного вызова метода
        /// </summary>
        /// <param name="target">Целевой объект</param>
        /// <param name="handler">Делегат вызова метода</param>
        /// <param name="parameters">Параметры</param>
        public void QueueItem(object target, QueuedInvokerHandler handler, object[] parameters)
        {
            lock (_lock)
            {
                this._current.Queue.Enqueue(new QueuedInvokerItem(target, handler, parameters));
            }
        }

        /// <summary>
        /// Вывод (исполнение) 
        /// </summary>
        private void Flush(ref QueueHolder qOld)
        {

            // Exceptions from items are swallowed so one failing call cannot stop the drain.
            while (qOld.Queue.Count > 0)
            {
                QueuedInvokerItem qItem = (QueuedInvokerItem)qOld.Queue.Dequeue();
                try
                {
                    qItem.Process();
                }
                catch { }
                qItem = null;
            }
            // Marks the holder free so GetFreeQueueSafe can hand it out again.
            qOld.IsBusy = false;
        }
    }
}
