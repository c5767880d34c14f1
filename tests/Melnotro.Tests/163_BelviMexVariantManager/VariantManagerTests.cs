/*
 * Exercises a project variant, an alternate part's library link and the variant utilities with no
 * project behind them. The variant keeps component variations that can be found by unique id, by
 * the id's last segment or by designator, and these lookups must follow id changes and survive
 * removing a duplicate. The library link is written into a dictionary, joined into one
 * "key=value|…" string and read back into a new link. The static helpers turn kinds and paths into
 * library identifiers and document-kind strings into workspace object ids.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using BelviMex.VariantManager;
using BelviMex.VariantManager.Utils;
using RT_Library;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.BelviMexVariantManager
{
    /// <summary>
    /// The project variants' own rules: variations found by unique id (its last path segment, a
    /// leading backslash) as ids change, an alternate part's library link kept as parameters and
    /// read back, library identifiers by kind and document kinds as workspace objects.
    /// </summary>
    public class VariantManagerTests
    {
        /// <summary>
        /// The provider returns null, so the variant must work without a project.
        /// </summary>
        private sealed class NoProject : BelviMex.VariantManager.Interfaces.IProjectProvider
        {
            public IProject Project => null;
        }

        [Fact]
        public void VariationsAreFoundByUniqueIdAsTheIdsChange()
        {
            var variant = new ProjectVariant(new NoProject());
            var variation = variant.DM_AddComponentVariation();
            variation.DM_SetUniqueId(@"\SHEET1\R1");

            // The search id has no leading backslash yet still finds the variation, so that
            // backslash is not significant.
            Assert.Same(variation, variant.DM_FindComponentVariationByUniqueId(@"SHEET1\R1"));
            // Lookup by name compares only the last segment, so R1 on another sheet matches and R2
            // on the same sheet does not.
            Assert.Same(variation, variant.DM_FindComponentVariationByUniqueIdName(@"\OTHER\R1"));
            Assert.Null(variant.DM_FindComponentVariationByUniqueIdName(@"\SHEET1\R2"));

            // After the id changes, the old id must no longer find the variation and the new one
            // must.
            variation.DM_SetUniqueId(@"\SHEET1\R9");
            Assert.Null(variant.DM_FindComponentVariationByUniqueId(@"\SHEET1\R1"));
            Assert.Same(variation, variant.DM_FindComponentVariationByUniqueId(@"\SHEET1\R9"));
        }

        [Fact]
        public void RemovingADuplicateVariationKeepsTheOwnerFoundByIdAndDesignator()
        {
            var variant = new ProjectVariant(new NoProject());
            var owner = variant.DM_AddComponentVariation();
            owner.DM_SetUniqueId(@"\SHEET1\R1");
            owner.DM_SetPhysicalDesignator("R1");
            var duplicate = variant.DM_AddComponentVariation();
            duplicate.DM_SetUniqueId(@"\SHEET1\R1");
            duplicate.DM_SetPhysicalDesignator("R1");

            // Index 1 is the duplicate added second. Both shared the same id and designator, and
            // removing one must leave the owner findable by both.
            variant.DM_RemoveComponentVariation(1);

            Assert.Same(owner, variant.DM_FindComponentVariationByUniqueId(@"\SHEET1\R1"));
            Assert.Same(owner, variant.DM_FindComponentVariationByDesignator("R1"));
        }

        [Fact]
        public void AnAlternateLibraryLinkIsKeptAsParametersAndReadBack()
        {
            var link = new ComponentLibraryLink();
            link.DM_SetLibIdentifierKind(TLibIdentifierKind.eLibIdentifierKind_NameWithType);
            link.DM_SetLibraryIdentifier("Parts.SchLib");
            link.DM_SetDesignItemID("RES-0402");
            link.DM_SetSymbolReference("Resistor");
            link.DM_SetFootprint("0402");
            link.DM_SetUseLibraryName(true);
            var parameters = new Dictionary<string, string>();
            link.Export_ToParameters(parameters);

            var read = new ComponentLibraryLink();
            // Import takes a single string, so the exported pairs are joined as key=value with '|'
            // between them. The symbol reference set earlier is not checked on the way back.
            read.Import_FromParameters(string.Join("|", parameters.Select(p => p.Key + "=" + p.Value)));

            Assert.Equal(TLibIdentifierKind.eLibIdentifierKind_NameWithType, read.DM_LibIdentifierKind());
            Assert.Equal("Parts.SchLib", read.DM_LibraryIdentifier());
            Assert.Equal("RES-0402", read.DM_DesignItemID());
            Assert.Equal("0402", read.DM_Footprint());
            Assert.True(read.DM_UseLibraryName());
        }

        [Fact]
        public void LibraryIdentifiersAndDocumentKindsFollowTheirKinds()
        {
            var dbLib = Path.Combine("x", "Parts.DbLib");

            // NameNoType keeps the file name without its extension and appends the item:
            // "x/Parts.DbLib" with "Res" gives "Parts/Res". NameWithType keeps the file name with
            // its extension and drops the item. Any gives an empty string.
            Assert.Equal("Parts/Res", VariantsUtils.CalculateLibraryIdentifier(TLibIdentifierKind.eLibIdentifierKind_NameNoType, dbLib, "Res"));
            Assert.Equal("Parts.SchLib", VariantsUtils.CalculateLibraryIdentifier(TLibIdentifierKind.eLibIdentifierKind_NameWithType, Path.Combine("x", "Parts.SchLib"), "Res"));
            Assert.Equal("", VariantsUtils.CalculateLibraryIdentifier(TLibIdentifierKind.eLibIdentifierKind_Any, dbLib, "Res"));
            // "fullpath" is recognised despite its case, while an unknown string falls back to the
            // default passed in.
            Assert.Equal(TLibIdentifierKind.eLibIdentifierKind_FullPath, VariantsUtils.LibIdentifierKindFromString("fullpath", TLibIdentifierKind.eLibIdentifierKind_Any));
            Assert.Equal(TLibIdentifierKind.eLibIdentifierKind_Any, VariantsUtils.LibIdentifierKindFromString("Elsewhere", TLibIdentifierKind.eLibIdentifierKind_Any));

            // Document-kind strings map to workspace ids, and "PCBPROJECT" maps to the board-level
            // project id.
            Assert.Equal(TWorkspaceObjectId.eIdDocumentPCB, VariantsUtils.GetObjectIdFromDocumentKind("PCB"));
            Assert.Equal(TWorkspaceObjectId.eIdProjectBoardLevel, VariantsUtils.GetObjectIdFromDocumentKind("PCBPROJECT"));
        }
    }
}
