using System.Collections.Generic;
using Basic;
using DXP;
using RT_Workspace;
using Rt_Util;
using System.Threading;
using Melnotro.Dxp.Interfaces;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    // Global registry that stores a pair IWM_x and its wrapper IWSM_x
    internal static class Adapters
    {
        /// <summary>
        /// Recursion is allowed so a thread holding the lock can take it again, for example a read
        /// inside a write, without deadlocking.
        /// </summary>
        public static ReaderWriterLockSlim Lock { get; } = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// This exposes the live dictionary and not a copy, so callers must hold Lock while reading
        /// or changing it.
        /// </summary>
        public static Dictionary<AbstractObject, IAdapter> WSM => wsmAdapters;
        static Dictionary<AbstractObject, IAdapter> wsmAdapters = new Dictionary<AbstractObject, IAdapter>();


        // Extension method for converting the item in Data Model to its WSM equivalent (Adapted object)
        public static T ToClass<T>(this IDMObject dmObject) where T : class
        {
            return (dmObject as BaseAdapter)?.Adaptee as T;
        }
        /// <summary>
        /// Same unwrapping as for IDM objects, for component structures.
        /// </summary>
        public static T ToClass<T>(this IWSM_ComponentStructure compStructure) where T : class
        {
            return (compStructure as BaseAdapter)?.Adaptee as T;
        }
        /// <summary>
        /// Same unwrapping as for IDM objects, for predefined outputs.
        /// </summary>
        public static T ToClass<T>(this IWSM_PredefinedOutput predefinedOutput) where T : class
        {
            return (predefinedOutput as BaseAdapter)?.Adaptee as T;
        }
    }

}
