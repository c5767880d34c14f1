/*
 * Serves as a lazily created singleton factory that builds schematic command managers through the
 * compilator resolved from the IoC container, and supplies drag group and drag-drop target
 * objects.
 */
using System;

using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Interactive;
using Melnotro.Sch.Commands.Interactive;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Layer2Base.Router;


namespace Melnotro.Sch.Core.Commands
{
    public class SchCommandManagerFactory : Rt_Schematic.ISchCommandManagerFactory
    {
        private static SchCommandManagerFactory instance;

        public static SchCommandManagerFactory Instance
        {
            get
            {
                // The instance is created on first access and the same object is returned
                // afterwards.
                if (instance == null)
                {
                    instance = new SchCommandManagerFactory();
                }

                return instance;
            }
        }

        #region ISchCommandManagerFactory members

        public Rt_Schematic.ISchCommandManager GetCommandManager(
            string argProjectPath,
            string argDocumentPath)
        {
            // The router flag is read on every call, so each manager gets the setting current at
            // its creation.
            return IoCProvider.Resolve<ISchDynamicCompilatorExt>().CreateCommandManager(argProjectPath,
                argDocumentPath, RouterUtils.NewRouterEnabled());
        }

        public Object GetDragGroup()
        {
            return new CommandDragGroup();
        }

        public object GetDragDropTarget(Object argDocument, Object argPainter)
        {
            // The `as` casts give null for arguments of other types, so no cast exception is
            // thrown here.
            return new SchDragDropTargetProxy(argDocument as SCHInterfaces.ISchDocument, argPainter as SCHInterfaces.ISCHPainter);
        }
        #endregion
    }
}
