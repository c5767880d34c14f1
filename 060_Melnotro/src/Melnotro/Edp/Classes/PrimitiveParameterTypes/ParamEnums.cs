/*
 * Maps TSystemParameter values to their dotted system parameter names and declares the exception
 * type for primitive parameter errors.
 */
namespace Melnotro.Edp.Classes.PrimitiveParameterTypes
{
    using System;
    using System.Collections.Generic;

    public static class TSystemParameterHelper
    {
        /// <summary>
        /// Holds ten entries, all under the "Component." prefix.
        /// </summary>
        static readonly IDictionary<TSystemParameter, string> _parameterNames = new Dictionary<TSystemParameter, string>
        {
            { TSystemParameter.spComponentPlacement, "Component.Placement" },
            { TSystemParameter.spComponentLibrary, "Component.Library" },
            { TSystemParameter.spComponentLibraryItemID, "Component.LibraryItemID" },
            { TSystemParameter.spComponentComment, "Component.Comment" },
            { TSystemParameter.spComponentDescription, "Component.Description" },
            { TSystemParameter.spComponentVaultGUID, "Component.VaultGUID" },
            { TSystemParameter.spComponentItemGUID, "Component.ItemGUID" },
            { TSystemParameter.spComponentRevisionGUID, "Component.RevisionGUID" },
            { TSystemParameter.spComponentKind, "Component.Kind" },
            { TSystemParameter.spComponentSnippetUniqueID, "Component.SnippetUniqueID" }
        };

        /// <summary>
        /// Uses the dictionary indexer, so a TSystemParameter without an entry throws
        /// KeyNotFoundException instead of returning null. For example, spComponentKind gives
        /// "Component.Kind".
        /// </summary>
        public static string ToString(TSystemParameter parameter)
        {
            return _parameterNames[parameter];
        }
    }

    /// <summary>
    /// Adds nothing beyond a constructor that takes the message.
    /// </summary>
    public class PrimitiveParamsErrorException : Exception
    {
        public PrimitiveParamsErrorException(string message) : base(message) { }
    }

}
