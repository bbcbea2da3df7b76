using System.Reflection;

namespace Ixrora.Shared.Utils.IO.Reflection
{
    /// <summary>
    /// Построение делегатов отложенного вызова методов объекта
    /// </summary>
    public static class QueuedEmitHandler
    {
        /// <summary>
        /// Открытый метод экземпляра по имени
        /// </summary>
        public static MethodInfo GetObjectMethod(object target, string name)
        {
            return target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public);
        }

        /// <summary>
        /// Делегат, вызывающий метод на переданном объекте с переданными параметрами
        /// </summary>
        public static QueuedInvokerHandler GetMethodInvoker(MethodInfo methodInfo)
        {
            return (target, parameters) => methodInfo.Invoke(target, parameters);
        }
    }
}
