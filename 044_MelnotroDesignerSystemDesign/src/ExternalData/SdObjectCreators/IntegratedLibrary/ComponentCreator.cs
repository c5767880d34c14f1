/*
 * Thin wrappers that build a logical component from an integrated-library component. They give the
 * Sch creator a deferred loader, so the load runs inside Sch.ComponentCreator, and a null load
 * result gives a null component. One overload loads by a parameters string. The other loads by
 * identifier kind, identifier and design item ID, and also forwards a separate supplier for the
 * component ID.
 */
using System;
using Melnotro.Designer.SystemDesign.External.IntegratedLibrary;
using Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.Sch;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Rt_Schematic;
using RT_Library;
using Component = Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components.Component;

namespace Melnotro.Designer.SystemDesign.ExternalData.SdObjectCreators.IntegratedLibrary
{
    internal static class ComponentCreator
    {
        internal static Component CreateComponent(Func<int, Component> componentFactory, string parameters, Func<int> getId = null)
        {
            // No component-ID supplier is passed here, so the component ID also comes from getId.
            return Sch.ComponentCreator.CreateComponent(componentFactory, () => IntegratedLibraryHelper.LoadComponent(parameters), getId);
        }

        internal static Component CreateComponent(Func<int, Component> componentFactory, TLibIdentifierKind libIdentifierKind, string libIdentifier, string designItemId, Func<int> getId = null, Func<int> getComponentId = null)
        {
            return Sch.ComponentCreator.CreateComponent(componentFactory, () => IntegratedLibraryHelper.LoadComponent(libIdentifierKind, libIdentifier, designItemId), getId, getComponentId);
        }
    }
}
