/*
 * Exposes the library-source identifiers of a harness component (library, path, source library,
 * design item, database table, vault and revision) as read-only strings, each forwarding to the
 * matching getter on the wrapped component.
 */
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Utils.FootprintUtils
{
    public class ComponentIdentification
    {
        private ISchHarnessComponent component;

        public ComponentIdentification(ISchHarnessComponent component)
        {
            this.component = component;
        }

        /// <summary>
        /// Nothing is cached: every read calls the component again, so values follow any later
        /// changes to it.
        /// </summary>
        public string LibraryIdentifier
        {
            get { return component.GetState_LibraryIdentifier(); }
        }

        public string LibraryPath
        {
            get { return component.GetState_LibraryPath(); }
        }

        public string SourceLibraryName
        {
            get { return component.GetState_SourceLibraryName(); }
        }

        public string DesignItemId
        {
            get { return component.GetState_DesignItemId(); }
        }

        public string DatabaseTableName
        {
            get { return component.GetState_DatabaseTableName(); }
        }

        public string VaultGUID
        {
            get { return component.GetState_VaultGUID(); }
        }

        public string RevisionGUID
        {
            get { return component.GetState_RevisionGUID(); }
        }
    }
}
