/*
 * Declares eleven fixed component identities for the layer stack manager and its stackup and UI
 * parts. Each identity is written as four constants (a braced GUID string, a version string, a
 * name and a description). Those constants are then combined into a static readonly
 * ComponentReference whose ComponentId pairs the parsed Guid with the parsed Version. The
 * constants are compile-time values, while the references are built once when the class is first
 * initialized, so the strings are parsed only at that point.
 */
using Melnotro.Infrastructure.Components;
using System;

namespace Melnotro.LayerStackManager.Components
{
    /// <summary>
    /// A static class, so no instances exist; callers read the constants where a compile-time value
    /// is needed and the ComponentReference fields where an object is needed.
    /// </summary>
    public static class ComponentReferences
    {
        /// <summary>
        /// Parsed by new Guid when the reference below is built; a malformed string throws during
        /// type initialization, so every reference field of this class becomes unreadable, not only
        /// this one.
        /// </summary>
        public const string LsmApplicationComponentId = "{2E5C0E60-DB6D-4528-81BE-2343DD714CA9}";

        public const string LsmApplicationComponentVersion = "1.0.0.0";

        public const string LsmApplicationComponentName = "Layer Stack Manager Application";

        public const string LsmApplicationComponentDescription = "Layer Stack Manager Application";

        /// <summary>
        /// Built from the four constants above; the Guid and Version are parsed here, not when the
        /// constants are read.
        /// </summary>
        public static readonly ComponentReference LsmApplicationComponent = new ComponentReference(
            new ComponentId(new Guid(LsmApplicationComponentId), new Version(LsmApplicationComponentVersion)),
            LsmApplicationComponentName,
            LsmApplicationComponentDescription);

        /// <summary>
        /// Const values are copied into calling assemblies at compile time, so a change to this
        /// GUID or any other constant here reaches those callers only after they are rebuilt.
        /// </summary>
        public const string LsmDxpModuleComponentId = "{14287296-99C7-48D9-B658-BB33616C029D}";

        public const string LsmDxpModuleComponentVersion = "1.0.0.0";

        public const string LsmDxpModuleComponentName = "Layer Stack Manager Dxp Module";

        public const string LsmDxpModuleComponentDescription = "Layer Stack Manager Dxp Module";

        public static readonly ComponentReference LsmDxpModuleComponent = new ComponentReference(
            new ComponentId(new Guid(LsmDxpModuleComponentId), new Version(LsmDxpModuleComponentVersion)),
            LsmDxpModuleComponentName,
            LsmDxpModuleComponentDescription);

        /// <summary>
        /// Same four-constant pattern; the name and description strings are equal here, as in every
        /// block except the 3D visualizer one.
        /// </summary>
        public const string LsmComponentId = "{6D4841BF-863E-409C-B969-FF8AA7755C3F}";

        public const string LsmComponentVersion = "1.0.0.0";

        public const string LsmComponentName = "Layer Stack Manager";

        public const string LsmComponentDescription = "Layer Stack Manager";

        public static readonly ComponentReference LsmComponent = new ComponentReference(
            new ComponentId(new Guid(LsmComponentId), new Version(LsmComponentVersion)),
            LsmComponentName,
            LsmComponentDescription);

        public const string LsmUIComponentId = "{53C7620B-8933-48FF-BE27-878103152B27}";

        public const string LsmUIComponentVersion = "1.0.0.0";

        public const string LsmUIComponentName = "Layer Stack Manager UI";

        public const string LsmUIComponentDescription = "Layer Stack Manager UI";

        /// <summary>
        /// Built in textual order with the other static fields, all at type initialization, so the
        /// first access to any reference pays for parsing all eleven.
        /// </summary>
        public static readonly ComponentReference LsmUIComponent = new ComponentReference(
            new ComponentId(new Guid(LsmUIComponentId), new Version(LsmUIComponentVersion)),
            LsmUIComponentName,
            LsmUIComponentDescription);

        /// <summary>
        /// From here the stackup blocks come in pairs, one model component and one UI component,
        /// each with its own GUID.
        /// </summary>
        public const string LsmGenericStackupComponentId = "{C63BDF3D-1D0B-4738-A24D-8F5257630E81}";

        public const string LsmGenericStackupComponentVersion = "1.0.0.0";

        public const string LsmGenericStackupComponentName = "Generic Stackup";

        public const string LsmGenericStackupComponentDescription = "Generic Stackup";

        public static readonly ComponentReference LsmGenericStackupComponent = new ComponentReference(
            new ComponentId(new Guid(LsmGenericStackupComponentId), new Version(LsmGenericStackupComponentVersion)),
            LsmGenericStackupComponentName,
            LsmGenericStackupComponentDescription);

        public const string LsmGenericStackupUIComponentId = "{F6F072BB-5E11-4F46-82F6-8C898E635BE8}";

        public const string LsmGenericStackupUIComponentVersion = "1.0.0.0";

        public const string LsmGenericStackupUIComponentName = "Generic Stackup UI";

        public const string LsmGenericStackupUIComponentDescription = "Generic Stackup UI";

        public static readonly ComponentReference LsmGenericStackupUIComponent = new ComponentReference(
            new ComponentId(new Guid(LsmGenericStackupUIComponentId), new Version(LsmGenericStackupUIComponentVersion)),
            LsmGenericStackupUIComponentName,
            LsmGenericStackupUIComponentDescription);

        public const string LsmStandardStackupComponentId = "{47B7FCBA-C499-4DAC-A588-8FD99B598A93}";

        public const string LsmStandardStackupComponentVersion = "1.0.0.0";

        public const string LsmStandardStackupComponentName = "Standard Stackup";

        public const string LsmStandardStackupComponentDescription = "Standard Stackup";

        public static readonly ComponentReference LsmStandardStackupComponent = new ComponentReference(
            new ComponentId(new Guid(LsmStandardStackupComponentId), new Version(LsmStandardStackupComponentVersion)),
            LsmStandardStackupComponentName,
            LsmStandardStackupComponentDescription);

        public const string LsmStandardStackupUIComponentId = "{6AEC8BBF-6B4C-4C58-B671-8EE2DB03A11F}";

        public const string LsmStandardStackupUIComponentVersion = "1.0.0.0";

        public const string LsmStandardStackupUIComponentName = "Standard Stackup UI";

        public const string LsmStandardStackupUIComponentDescription = "Standard Stackup UI";

        public static readonly ComponentReference LsmStandardStackupUIComponent = new ComponentReference(
            new ComponentId(new Guid(LsmStandardStackupUIComponentId), new Version(LsmStandardStackupUIComponentVersion)),
            LsmStandardStackupUIComponentName,
            LsmStandardStackupUIComponentDescription);

        public const string LsmPEStackupComponentId = "{E2359D90-4DA2-4567-87E3-E273BA9E56D5}";

        public const string LsmPEStackupComponentVersion = "1.0.0.0";

        public const string LsmPEStackupComponentName = "Printed Electronics Stackup";

        public const string LsmPEStackupComponentDescription = "Printed Electronics Stackup";

        public static readonly ComponentReference LsmPEStackupComponent = new ComponentReference(
            new ComponentId(new Guid(LsmPEStackupComponentId), new Version(LsmPEStackupComponentVersion)),
            LsmPEStackupComponentName,
            LsmPEStackupComponentDescription);

        public const string LsmPEStackupUIComponentId = "{621B22ED-2CD9-4080-A6DC-582063CE234E}";

        public const string LsmPEStackupUIComponentVersion = "1.0.0.0";

        public const string LsmPEStackupUIComponentName = "Printed Electronics Stackup UI";

        public const string LsmPEStackupUIComponentDescription = "Printed Electronics Stackup UI";

        public static readonly ComponentReference LsmPEStackupUIComponent = new ComponentReference(
            new ComponentId(new Guid(LsmPEStackupUIComponentId), new Version(LsmPEStackupUIComponentVersion)),
            LsmPEStackupUIComponentName,
            LsmPEStackupUIComponentDescription);

        public const string LsmVisualizationUIComponentId = "{E4E8FFAB-186B-41FA-8736-5C0807AF9A04}";

        public const string LsmVisualizationUIComponentVersion = "1.0.0.0";

        /// <summary>
        /// Unlike every other block, the name and description differ: the description adds UI while
        /// the name does not.
        /// </summary>
        public const string LsmVisualizationUIComponentName = "3D Visualizer";

        public const string LsmVisualizationUIComponentDescription = "3D Visualizer UI";

        /// <summary>
        /// Last reference initialized; unlike the three stackup UI components, it has no non-UI
        /// counterpart among the blocks above.
        /// </summary>
        public static readonly ComponentReference LsmVisualizationUIComponent = new ComponentReference(
            new ComponentId(new Guid(LsmVisualizationUIComponentId), new Version(LsmVisualizationUIComponentVersion)),
            LsmVisualizationUIComponentName,
            LsmVisualizationUIComponentDescription);
    }
}
