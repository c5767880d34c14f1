/*
 * Extension helpers that find the schematic document owning a container, or the one shown in the
 * client's current view, and read its unit and unit system, falling back to the preference
 * defaults when no document is found. A separate selector picks one of two lazily supplied spatial
 * analysis context managers by document kind.
 */
using System;
using System.Runtime.CompilerServices;
using Melnotro.Sch.Base.Utils;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel
{
    public static class SchInterfaces
    {
         public static ISchDocument GetOwnerDocument(this IBasicContainer container)
        {
            if (container == null)
            {
                return null;
            }
            return container.GetOwnerDocumentExt();
        }

        public static TUnit GetOwnerDocumentUnit(this IBasicContainer container)
        {
            // When no document is found, including for a null container, the preference default
            // unit is used.
            ISchDocument schDocument = SchInterfaces.GetOwnerDocument(container);
            if (schDocument == null)
            {
                return Preferences.Preferences.Instance.Get_DefaultUnit();
            }
            return schDocument.GetState_Unit();
        }

        public static TUnitSystem GetOwnerDocumentUnitSystem(this IBasicContainer container)
        {
            ISchDocument schDocument = SchInterfaces.GetOwnerDocument(container);
            if (schDocument == null)
            {
                return Preferences.Preferences.Instance.Get_DefaultUnitSystem();
            }
            return schDocument.GetState_UnitSystem();
        }

        public static TUnitSystem GetOwnerDocumentOrCurrentDocumentUnitSystem(IBasicContainer container)
        {
            // Tries the container's own document first, then the document of the client's current
            // view, and only then the preference default.
            ISchDocument schDocument = SchInterfaces.GetOwnerDocument(container) ?? SchInterfaces.GetCurrentSchDocument();
            if (schDocument == null)
            {
                return Preferences.Preferences.Instance.Get_DefaultUnitSystem();
            }
            return schDocument.GetState_UnitSystem();
        }

        /// <summary>
        /// Returns null when no client is registered, when there is no current view, or when the
        /// view's document is not a schematic document interface.
        /// </summary>
        public static ISchDocument GetCurrentSchDocument()
        {
            var client = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
            if (client == null)
                return null;
            return (client.GetCurrentView()?.GetOwnerDocument() as ISCH_DocumentInterface)?.GetIData();
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static ISpatialAnalysisContextsManager SelectSpatialAnalysisContextsManager(TObjectId docObjectId,
            Func<ISpatialAnalysisContextsManager> getForSchematic, Func<ISpatialAnalysisContextsManager> getForHarness)
        {
            // Only the matching delegate is invoked: ePie and eArtworkMap_Component call
            // getForSchematic, the two helper-object kinds call getForHarness, and every other
            // kind returns null without calling either one.
            switch (docObjectId)
            {
                case TObjectId.ePie:
                case TObjectId.eArtworkMap_Component:
                    return getForSchematic();
                case TObjectId.eHelperObject_Dragging:
                case TObjectId.eHelperObject_UnFinishedHighLevelToolGraphicalPath:
                    return getForHarness();
                default:
                    return null;
            }
        }
    }
}
