/*
 * Refreshes a library harness symbol's parameters from its library definition. The symbol's stored
 * identifiers choose the lookup: its vault and revision GUIDs when both are set, otherwise its
 * library identifier kind and identifier. In each case the harness-specific loader is tried first
 * and the generic component loader second. On success the parameter group is emptied and refilled
 * from the loaded component. On failure an error is optionally reported and the design item id is
 * set back to the caller's saved value. The return value tells whether any component was found.
 */
using Melnotro.Sch.DataModel.EngineObjects.Harness.Behaviours;
using Melnotro.Sch.DataModel.EngineObjects.Parameters;
using Melnotro.Sch.DataModel.EngineObjects.Symbol;
using Melnotro.Sch.DataModel.Properties;
using Melnotro.Sch.Base.Utils;
using Rt_Schematic;
using RT_Library;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static class HarnessLibraryUtils
    {
        /// <summary>
        /// Updates the parameters of a Library Symbol with a copy of those of the latest component definition
        /// in the corresponding library (i.e., installed or support model).
        /// Note: This does not propagate changes to associated components in the design.
        /// </summary>
        public static bool UpdateHarnessLibraryComponentFromLibrary(ISchLibraryComponent schLibraryComponent,
            ParametrizedGroupImplementation parametrizedGroupImplementation, string savedDesignItemId, bool quiet)
        {
            var vaultGUID = schLibraryComponent.GetState_VaultGUID();
            var revisionGUID = schLibraryComponent.GetState_RevisionGUID();
            var designItemId = schLibraryComponent.GetState_DesignItemId();
            var identifierKind = schLibraryComponent.GetState_LibIdentifierKind();
            var libraryIdentifier = schLibraryComponent.GetState_LibraryIdentifier();

            ISchComponent newComponent;

            // Both GUIDs must be non-empty for the managed lookup. If either is missing, the
            // stored kind and library identifier are used instead.
            if (!string.IsNullOrEmpty(vaultGUID) && !string.IsNullOrEmpty(revisionGUID))
            {
                newComponent = SchLibQuickReader.CreateAndLoadHarnessComponent(
                    TLibIdentifierKind.cLibIdentifierKindManaged, vaultGUID, revisionGUID, designItemId);

                // The generic loader is tried only when the harness loader returns null.
                if (newComponent == null)
                    newComponent =
                        SchLibQuickReader.CreateAndLoadComponent(TLibIdentifierKind.cLibIdentifierKindManaged, vaultGUID,
                            revisionGUID, designItemId);
            }
            else
            {
                // Here designItemId fills the second key, and the third key is empty.
                newComponent = SchLibQuickReader.CreateAndLoadHarnessComponent(identifierKind, libraryIdentifier,
                    designItemId, string.Empty);

                if (newComponent == null)
                    newComponent = SchLibQuickReader.CreateAndLoadComponent(identifierKind, libraryIdentifier,
                        designItemId, string.Empty);
            }

            if (newComponent == null)
            {
                // When quiet is set, the failure is not reported. Otherwise the error is queued as
                // a post-process message, and only if the process control is an IProcessControlEx.
                if (!quiet)
                {
                    var processControl = IoCProvider.Resolve<RT_ClientServerInterface.IServerModule>()
                        .GetProcessControl() as IProcessControlEx;
                    processControl?.AddPostProcessMessage(TMessageKind.mkError,
                        Strings.CannotFindComponentInLibrary, true);
                }

                // A null saved id is stored as an empty string.
                schLibraryComponent.SetState_DesignItemId(savedDesignItemId ?? string.Empty);
            }
            else
            {
                // Clearing before copying keeps parameters that the new definition lacks from
                // staying on the symbol.
                parametrizedGroupImplementation.RemoveAllParameters();
                parametrizedGroupImplementation.CopyParametersFrom(newComponent);
            }

            return newComponent != null;
        }
    }
}
