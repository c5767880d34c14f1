namespace Melnotro.WorkspaceManager.DataModel
{
    internal static partial class BasicUtils
    {
        /// <summary>
        /// ObjectSupports for an item of one of the model's untyped lists (its connectives, modules,
        /// components ...): an item that is no model object supports nothing.
        /// </summary>
        public static bool ObjectSupports<T>(object instance, out T intf) => ObjectSupports(instance as AbstractObject, out intf);
    }
}
