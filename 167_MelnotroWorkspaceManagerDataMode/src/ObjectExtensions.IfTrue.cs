using System;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Runs an action on an object that is there: <c>(x as T)?.IfTrue(t => ...)</c> reads the object's
    /// members only when the cast succeeded.
    /// </summary>
    internal static class ObjectExtensions
    {
        internal static void IfTrue<T>(this T aObject, Action<T> aAction) where T : class
        {
            if (aObject != null)
                aAction(aObject);
        }
    }
}
