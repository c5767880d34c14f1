using System;

namespace Melnotro.Designer.Mechatronic.Contracts
{
    /// <summary>
    /// Naming type for 3D models of components
    /// </summary>
    public enum ComponentModelNamingType
    {
        // ReSharper disable once InconsistentNaming

        /// <summary>
        /// Starts with footprint, then Component Designator.
        /// </summary>
        [Obsolete]
        FootprintFirst,

        // ReSharper disable once InconsistentNaming

        /// <summary>
        /// Starts with Component Designator, then footprint.
        /// </summary>
        ComponentIdFirst,

        /// <summary>
        /// Starts with footprint, then custom property defined value (if not empty, no fallback in case of empty), then Component Designator. 
        /// </summary>
        FootprintFirstCustomPropertyThen,

        /// <summary>
        /// Starts with custom property defined value (if not empty, no fallback in case of empty), then footprint, then Component Designator. 
        /// </summary>
        CustomPropertyFirstFootprintThen,

        /// <summary>
        /// Named after the model's revision.
        /// </summary>
        Revision
    }

    /// <summary>
    /// Matches the ByCCID / ByName choice that the DoNotUseCCID policy flag controls.
    /// </summary>
    public enum ComponentRecognitionType
    {
        ByCCID,
        ByName,
        ByDesignators,
        SingleLineComponent,
    }

    /// <summary>
    /// String forms of ComponentModelNamingType, written to match the enum member names so a value
    /// can be parsed back into the enum; keep the two lists in step.
    /// </summary>
    public static class EComponentModelNamingTypeValues
    {
        /// <summary>
        /// Kept only so older stored values can still be read; marked obsolete like the enum member
        /// it mirrors.
        /// </summary>
        [Obsolete]
        public const string FootprintFirst = "FootprintFirst";

        public const string ComponentIdFirst = "ComponentIdFirst";
        public const string FootprintFirstCustomPropertyThen = "FootprintFirstCustomPropertyThen";
        public const string CustomPropertyFirstFootprintThen = "CustomPropertyFirstFootprintThen";
    }
}
