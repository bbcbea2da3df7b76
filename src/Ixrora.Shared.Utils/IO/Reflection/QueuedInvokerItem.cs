namespace Ixrora.Shared.Utils.IO.Reflection
{
    /// <summary>
    /// Элемент исполнения отложенных вызовов
    /// </summary>
    public class QueuedInvokerItem
    {
        /// <summary>
        /// Целевой объект (на которого проводим вызов)
        /// </summary>
        private object m_Target;

        /// <summary>
        /// Делегат
        /// </summary>
        private QueuedInvokerHandler m_InvokeHandler;

        /// <summary>
        /// Параметры
        /// </summary>
        private object[] m_Parameters;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="target"></param>
        /// <param name="handler"></param>
        /// <param name="parameters"></param>
        public QueuedInvokerItem(object target, QueuedInvokerHandler handler, object[] parameters)
        {
            this.m_Target = target;
            this.m_Parameters = parameters;
            this.m_InvokeHandler = handler;
        }

        /// <summary>
        /// Вызов метода на исполнение
        /// </summary>
        public void Process()
        {
            try
            {
                this.m_InvokeHandler(this.m_Target, this.m_Parameters);
            }
            catch { }
        }
    }
}
