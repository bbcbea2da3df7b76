/*
 * Delegate invoking on a target with arguments, returning object.
 */
namespace Ixrora.Shared.Utils.IO.Reflection
{
    public delegate object QueuedInvokerHandler(object target, object[] paramters);
}
