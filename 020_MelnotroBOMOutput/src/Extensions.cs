/*
 * Extension helpers that expose the workspace API's count-and-index collections, such as logical
 * documents and parameters, as sequences built by GetEnumerable. They also look up parameters by
 * name and copy printer page options from an outputer record into BOM export page options.
 * Parameter lookups match names ignoring case and take the first match. Enum-like page values are
 * translated through fixed maps, and a value missing from a map leaves the target property as it
 * was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM.Export;
using Melnotro.Dxp.Classes;
using RT_Outputs;
using RT_Workspace;

namespace Melnotro.BOM.Output
{
    internal static class Extensions
    {
        #region Project-related extensions
        
        /// <summary>
        /// A null or blank kind returns every logical document. Otherwise kinds are compared
        /// ignoring case, so "bom" also matches "BOM". The filter is deferred and runs only when
        /// the sequence is enumerated.
        /// </summary>
        public static IEnumerable<IDocument> LogicalDocuments(this IProject project, string documentKind = null)
        {
            var documents = project.DM_LogicalDocumentCount().GetEnumerable(project.DM_LogicalDocuments);
            if (!string.IsNullOrWhiteSpace(documentKind))
            {
                return documents.Where(d => string.Equals(d.DM_DocumentKind(), documentKind, StringComparison.OrdinalIgnoreCase));
            }
            return documents;
        }

        #endregion
        
        #region Parameter-related extensions
        
        public static IEnumerable<IParameter> Parameters(this IOutputer outputer)
        {
            return outputer.DM_ParameterCount().GetEnumerable(outputer.DM_Parameters);
        }

        /// <summary>
        /// Returns defaultValue only when no parameter has the name. A parameter that is found is
        /// converted from its string value even if that value is empty, so the default does not
        /// cover empty values.
        /// </summary>
        public static T Get<T>(this IEnumerable<IParameter> parameters, string name, T defaultValue = default(T))
        {
            var parameter = parameters.FirstOrDefault(p => string.Equals(p.DM_Name(), name, StringComparison.OrdinalIgnoreCase));
            return parameter == null ? defaultValue : ConvertFrom<string>.ToType<T>(parameter.DM_Value());
        }

        public static bool Contains(this IEnumerable<IParameter> parameters, string name)
        {
            // Uses the same case-insensitive name match as Get, so a true result means Get will
            // not fall back to its default.
            return parameters.FirstOrDefault(p => string.Equals(p.DM_Name(), name, StringComparison.OrdinalIgnoreCase)) != null;
        }

        public static IEnumerable<IParameter> Parameters(this IProject project)
        {
            return project.DM_ParameterCount().GetEnumerable(project.DM_Parameters);
        }

        public static IEnumerable<IParameter> ManagedParameters(this IProject project)
        {
            return project.DM_ManagedParameterCount().GetEnumerable(project.DM_ManagedParameters);
        }

        public static IEnumerable<IParameter> Parameters(this IDocument document)
        {
            return document.DM_ParameterCount().GetEnumerable(document.DM_Parameters);
        }
        
        public static IEnumerable<IParameter> Parameters(this IProjectVariant projectVariant)
        {
            return projectVariant.DM_ParameterCount().GetEnumerable(projectVariant.DM_Parameters);
        }
        
        #endregion
        
        #region PageOptions-related extensions
        
        /// <summary>
        /// Only the listed source values are translated. For any other value, SetPageOptions leaves
        /// the target property unchanged.
        /// </summary>
        private static readonly Dictionary<TPrintScaleMode, PrintScaleMode> PrintScaleModeMap = new Dictionary<TPrintScaleMode, PrintScaleMode>
        {
            { TPrintScaleMode.ePrintScaleNone, PrintScaleMode.None },
            { TPrintScaleMode.ePrintScaleShrinkToFit, PrintScaleMode.ShrinkToFit },
            { TPrintScaleMode.ePrintScaleFitDocumentOnPage, PrintScaleMode.FitDocumentOnPage }
        };
        
        private static readonly Dictionary<TPrintKind, PrintKind> PrintKindMap = new Dictionary<TPrintKind, PrintKind>
        {
            { TPrintKind.eMonochrome, PrintKind.Monochrome },
            { TPrintKind.eColor, PrintKind.Color },
            { TPrintKind.eGrayScale, PrintKind.GrayScale }
        };
        
        /// <summary>
        /// Print quality arrives as a plain integer, and only these four codes are mapped.
        /// </summary>
        private static readonly Dictionary<int, PrintQuality> PrintQualityMap = new Dictionary<int, PrintQuality>
        {
            { -1, PrintQuality.Draft },
            { -2, PrintQuality.Normal },
            { -3, PrintQuality.High },
            { -4, PrintQuality.Unknown }
        };

        /// <summary>
        /// A null record leaves every page option untouched. Otherwise the numeric fields are
        /// copied across directly and the enum-like fields go through the maps above.
        /// </summary>
        public static void SetPageOptions(this IBomPageOptions pageOptions, TPageOptionsRecord? outputerPageOptions)
        {
            if (!outputerPageOptions.HasValue)
            {
                return;
            }

            var options = outputerPageOptions.Value;
            pageOptions.CenterHorizontal = options.CenterHorizontal;
            pageOptions.CenterVertical = options.CenterVertical;
            pageOptions.PrintScale = options.PrintScale;
            pageOptions.XCorrection = options.XCorrection;
            pageOptions.YCorrection = options.YCorrection;
            pageOptions.LeftOffset = options.LeftOffset;
            pageOptions.TopOffset = options.BottomOffset;
            pageOptions.BorderSize = options.BorderSize;
            // Only the value 2 selects landscape; every other value, including 0 or 1, gives
            // portrait.
            pageOptions.Orientation = options.Orientation == 2 ? Export.Orientation.Landscape : Export.Orientation.Portrait;
            pageOptions.PaperLength = options.PaperLength;
            pageOptions.PaperWidth = options.PaperWidth;
            pageOptions.PaperSource = options.PaperSource;
            pageOptions.Scale = options.Scale;
            pageOptions.MediaType = options.MediaType;
            pageOptions.DitherType = options.DitherType;
            pageOptions.PaperKind = options.PaperKind;
            pageOptions.PaperIndex = options.PaperIndex;
            pageOptions.PaperIndexUnknown = options.PaperIndexUnknown;
            pageOptions.SkipColorCheck = options.SkipColorCheck;

            // TryGetValue keeps the current PrintScaleMode for an unmapped value instead of
            // throwing KeyNotFoundException.
            if (PrintScaleModeMap.TryGetValue(options.PrintScaleMode, out var printScaleMode))
            {
                pageOptions.PrintScaleMode = printScaleMode;
            }

            if (PrintKindMap.TryGetValue(options.PrintKind, out var printKind))
            {
                pageOptions.PrintKind = printKind;
            }

            if (PrintQualityMap.TryGetValue(options.PrintQuality, out var printQuality))
            {
                pageOptions.PrintQuality = printQuality;
            }
        }
        #endregion
    }
}
