/*
 * Exposes a module as ISdModule: its designator, title and system flag, and three values read from
 * its source (project name, project GUID and board file name). It also gives indexed access to the
 * module's functional blocks, components and entries. Each indexed getter pairs with a count
 * property and wraps the module's item in the adapter that AdapterFactory supplies for the
 * interface.
 */
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;

using Rt_SystemDesign;
using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    internal class ModuleAdapter : ParametrizedObjectAdapter<Module>, ISdModule
    {
        internal ModuleAdapter(Module adaptedObject)
            : base(adaptedObject)
        {
        }

        public string GetDesignator()
        {
            return AdaptedObject.Designator;
        }

        public string GetTitle()
        {
            return AdaptedObject.Title;
        }

        public string GetSource()
        {
            // Source is dereferenced without a check here and in the two getters that follow, so a
            // null Source throws NullReferenceException.
            return AdaptedObject.Source.SourceProject;
        }

        public string GetSourceGUID()
        {
            return AdaptedObject.Source.ProjectGuid;
        }

        public string GetBoardFileName()
        {
            return AdaptedObject.Source.BoardFileName;
        }

        public bool GetIsSystem()
        {
            return AdaptedObject.IsSystem;
        }

        public int GetFunctionalBlockCount()
        {
            return AdaptedObject.FunctionalBlockCount;
        }

        public ISdFunctionalBlock GetFunctionalBlock(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdFunctionalBlock>(AdaptedObject.GetFunctionalBlock(argIndex));
        }

        public int GetComponentCount()
        {
            return AdaptedObject.ComponentCount;
        }

        public ISdComponent GetComponent(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdComponent>(AdaptedObject.GetComponent(argIndex));
        }

        public int GetEntryCount()
        {
            return AdaptedObject.EntryCount;
        }

        public ISdModuleEntry GetEntry(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdModuleEntry>(AdaptedObject.GetEntry(argIndex));
        }
    }
}
