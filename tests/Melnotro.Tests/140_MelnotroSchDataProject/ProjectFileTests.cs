/*
 * Checks how PrjPcbContent reads a project file's lines: its documents, project options, variants,
 * net colours and unique id mappings, plus the format of exported net colours. The Content helper
 * builds the content for the project /p/Board.PrjPcb, with relative document paths combined with
 * /p and the managed sheet folder given as /p/Managed. Each test calls one reader on that content
 * and checks the parsed values, including defaults and lookups that ignore case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Data.Project.Project;
using RT_ClientServerInterface;
using RT_Library;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.SchDataProject
{
    /// <summary>
    /// A project file's content as the schematic core reads it (PrjPcbReader hands the file's lines
    /// to PrjPcbContent; the file itself is read in the Windows code page, so the lines are given
    /// here): its documents, options, variants and net colours.
    /// </summary>
    public class ProjectFileTests
    {
        private const string ProjectFile = "/p/Board.PrjPcb";

        /// <summary>
        /// The third argument makes each DocumentPath absolute by combining it with /p. The fourth
        /// answers the managed sheet folder.
        /// </summary>
        private static PrjPcbContent Content(params string[] lines)
        {
            return PrjPcbContent.Create(lines, ProjectFile, path => Path.Combine("/p", path), () => "/p/Managed");
        }

        [Fact]
        public void Documents_are_listed_with_their_options_and_a_taken_id_is_made_again_from_the_path()
        {
            var documents = Content(
                "[Design]", "VaultGUID=V",
                "[Document1]", "DocumentPath=A.SchDoc", "DocumentUniqueId=ABCDEFGH",
                "[Document2]", "DocumentPath=B.SchDoc", "DocumentUniqueId=ABCDEFGH", "ClassGenNCAutoScope=Local Nets Only", "AnnotateScope=Only Selected Parts",
                "[Document3]", "DocumentPath=Board.PcbDoc", "DocumentUniqueId=ABCDEFGH",
                "[DeviceSheet1]", "DocumentPath=Dev.SchDoc",
                "[Configuration1]", "Name=Default").CollectDocumentsOptions();

            // Four documents: the three Document sections plus the DeviceSheet section. The
            // Configuration section adds none.
            Assert.Equal(4, documents.GetAll().Count);
            // Lookup ignores case, so /P/a.schdoc finds A.SchDoc. A.SchDoc keeps the id ABCDEFGH
            // as the first document to use it.
            Assert.Equal("ABCDEFGH", documents.GetOrDefault("/P/a.schdoc").DocumentUniqueId);
            var b = documents.GetOrDefault("/p/B.SchDoc");
            // B.SchDoc repeats A's id, so its id is made again from its relative path with
            // GenerateUniqueId.
            Assert.Equal("B.SchDoc".GenerateUniqueId(), b.DocumentUniqueId);
            Assert.NotEqual("ABCDEFGH", b.DocumentUniqueId);
            // The text Local Nets Only in ClassGenNCAutoScope is read as the local-only scope.
            Assert.Equal(TDocAutoNetClassScope.eDocAutoNetClassScope_LocalOnly, b.NetClassAutoScope);
            // A board is no schematic document: its id may repeat a sheet's.
            Assert.Equal("ABCDEFGH", documents.GetOrDefault("/p/Board.PcbDoc").DocumentUniqueId);
            // A DeviceSheet section marks its document as a device sheet.
            Assert.True(documents.GetOrDefault("/p/Dev.SchDoc").IsDeviceSheet);
            Assert.False(documents.Contains("/p/Other.SchDoc"));
        }

        [Fact]
        public void Project_options_come_from_their_sections_with_defaults_for_missing_keys()
        {
            var options = Content(
                "[Design]", "VaultGUID=V", "AllowPortNetNames=1", "HierarchyMode=3", "CrossRefFollowFromMainSettings=0", "CrossRefSheetStyle=2",
                "[Document1]", "DocumentPath=A.SchDoc", "VaultGUID=D",
                "[Parameter1]", "Name=Rev", "Value=*",
                "[Electrical Rules Check]", "Type1=3", "AlternateItemFail=2", "Type315=2",
                "[Modification Levels]", "Type2=3",
                "[ERC Connection Matrix]", "L2=E", "L1=NW",
                "[Annotate]", "SortOrder=2", "MatchParameter1=Comment", "MatchStrictly1=0",
                "[LibraryUpdateOptions]", "ComponentLibIdentifierKind0=FullPath", "ComponentLibraryIdentifier0=Lib.SchLib",
                "ComponentDesignItemID0=RES", "ComponentSymbolReference0=RES", "ComponentUpdate0=1", "ComponentIsDeviceSheet0=0",
                "[ToDoManager]").GetProjectOptions();

            // VaultGUID comes from the Design section; the Document section's own VaultGUID does
            // not replace it.
            Assert.Equal("V", options.VaultGuid);
            // Only AllowPortNetNames is given, yet both ports and sheet entries are read as
            // allowed to name nets.
            Assert.True(options.AllowPortsToNameNets);
            Assert.True(options.AllowSheetEntriesToNameNets);
            Assert.Equal(TFlattenMode.eFlatten_Global, options.HierarchyMode);
            Assert.Equal(TCrossRefSheetStyle.eCrossRefSheetNumber, options.CrossRefSheetStyle);
            // A parameter value of * is read as empty. Parameters are found by name whatever the
            // case, so Rev is looked up here as rev.
            Assert.Equal(string.Empty, options.Parameters["rev"]);
            Assert.Equal(TSortOrder.eAcrossThenUp, options.AnnotationSortOrder);
            // MatchParameter1 and MatchStrictly1 pair up by their shared number into one (name,
            // strict) entry.
            Assert.Equal(("Comment", false), options.AnnotationMatchParameters.Single());

            // Error levels: TypeN is kind N - 1, named kinds by name; other sections' TypeN keys
            // are no error levels; the ADI warning is always information.
            Assert.Equal(TErrorLevel.eErrorLevelFatal, options.ErrorReporting.GetErrorLevelByErrorKind((TErrorKind)0));
            // Type1=3 under the Electrical Rules Check makes kind 0 fatal, while Type2=3 under
            // Modification Levels leaves kind 1 at another level.
            Assert.NotEqual(TErrorLevel.eErrorLevelFatal, options.ErrorReporting.GetErrorLevelByErrorKind((TErrorKind)1));
            Assert.Equal(TErrorLevel.eErrorLevelError, options.ErrorReporting.GetErrorLevelByErrorKind(TErrorKind.ecAlternateItemFail));
            Assert.Equal(TErrorLevel.eLevelInfo, options.ErrorReporting.GetErrorLevelByErrorKind(TErrorKind.AdiWarning));

            // Matrix rows in the order of their numbers.
            Assert.Equal(TErrorLevel.eErrorLevelWarning, options.ERCConnectionMatrix.ErrorLevel(TConnectionCode.eCC_PinIO, TConnectionCode.eCC_PinInput));
            Assert.Equal(TErrorLevel.eErrorLevelError, options.ERCConnectionMatrix.ErrorLevel(TConnectionCode.eCC_PinInput, TConnectionCode.eCC_PinIO));

            // The design item id matches whatever its case, so res finds RES. ComponentUpdate0=1
            // makes the entry updatable.
            Assert.True(options.LibraryUpdateOptions.TryGetLibraryUpdateOption(TLibIdentifierKind.eLibIdentifierKind_FullPath, "Lib.SchLib", "res", out var update));
            Assert.True(update.IsUpdatable);
            // The managed sheet folder is the one the Content helper's last argument answers.
            Assert.Equal("/p/Managed", options.ManageSheetFolders.Single().Path);
        }

        [Fact]
        public void A_document_or_matrix_section_that_ends_the_file_is_read()
        {
            // No section follows the last one, yet its content must still be taken into the
            // result.
            var documents = Content("[Design]", "[Document1]", "DocumentPath=A.SchDoc").CollectDocumentsOptions();
            Assert.True(documents.Contains("/p/A.SchDoc"));

            // Here the matrix is the final section of the file, and its rows are still applied.
            var options = Content("[Design]", "CrossRefFollowFromMainSettings=0", "[ERC Connection Matrix]", "L2=E", "L1=NW").GetProjectOptions();
            Assert.Equal(TErrorLevel.eErrorLevelError, options.ERCConnectionMatrix.ErrorLevel(TConnectionCode.eCC_PinInput, TConnectionCode.eCC_PinIO));
        }

        [Fact]
        public void Variants_hold_their_variations_and_an_alternate_without_a_valid_link_is_not_fitted()
        {
            // Variant A holds three variations. R1 is an alternate with a full library link and a
            // parameter change, C1 an alternate part with no library link, and R2 has an empty
            // unique id and no alternate part. Variant B has only a description.
            var (current, variants) = Content(
                "[Design]", "CurrentVariant=B",
                "[ProjectVariant1]", "UniqueID=U1", "Description=A", "AllowFabrication=0", "OverwritePCBFootprint=0",
                "Variation1=Designator=R1|UniqueId=\\R1|Kind=2|AlternatePart=RES|AltLibLink_LibraryIdentifier=Lib.SchLib|AltLibLink_DesignItemID=RES|AltLibLink_IsSameFootprint=False",
                "ParamVariation1=ParameterName=Value|VariantValue=10k", "ParamDesignator1=R1",
                "Variation2=Designator=C1|UniqueId=\\C1|Kind=2|AlternatePart=CAP",
                "Variation3=Designator=R2|UniqueId=|Kind=1|AlternatePart=",
                "[ProjectVariant2]", "Description=B",
                "[Configuration1]", "Name=Default").GetProjectVariants();

            // The current variant is returned as the description given by CurrentVariant.
            Assert.Equal("B", current);
            Assert.Equal(new[] { "A", "B" }, variants.Select(v => v.Description));
            Assert.Equal(new[] { 0, 1 }, variants.Select(v => v.Index));
            // Variant B has no UniqueID line, so it is given one that parses as a GUID.
            Assert.True(Guid.TryParse(variants[1].UniqueId, out _));

            var a = variants[0];
            Assert.False(a.OverwritePcbFootprint);
            // R2 is not among the variations read, and R1 and C1 keep their file order.
            Assert.Equal(new[] { "R1", "C1" }, a.Variations.Select(v => v.Designator));
            var r1 = a.Variations[0];
            Assert.Equal(TVariationKind.eVariation_Alternate, r1.Kind);
            Assert.True(r1.AlternateLibraryLink.IsValid());
            // A variant that keeps the PCB footprints keeps the alternate's footprint the same.
            Assert.True(r1.AlternateLibraryLink.IsSameFootprint);
            // ParamVariation1 and ParamDesignator1 share the number 1, which ties the Value change
            // to 10k to R1.
            Assert.Equal("10k", r1.Parameters["Value"]);
            // C1 has kind 2 like R1 but no library link, so it is read as not fitted.
            Assert.Equal(TVariationKind.eVariation_NotFitted, a.Variations[1].Kind);
        }

        [Fact]
        public void Net_colours_written_for_the_project_file_read_back_and_id_mappings_keep_the_first()
        {
            var netColours = new Dictionary<string, uint> { ["VCC"] = 0x000000FFu, ["gnd"] = 0x00123456u };
            // Colours are written as $ followed by eight hex digits. The first exported line is
            // gnd's, although VCC was added to the dictionary first.
            var exported = PrjPcbContent.GetNetInfosToExport(netColours);
            Assert.Equal("NetName=gnd|NetColor=$00123456", exported[0]);

            // The exported lines become Net1 and Net2, and Net4 follows after a gap.
            var lines = new List<string> { "[NetInfos]" };
            lines.AddRange(exported.Select((line, i) => $"Net{i + 1}={line}"));
            lines.AddRange(new[] { "Net4=NetName=X|NetColor=$00000001", "[UniqueIdsMappings]",
                "Mapping1=SchHandle=H|UniqueIdMapping=\\A", "Mapping2=SchHandle=H|UniqueIdMapping=\\B", "Mapping3=SchHandle=K" });
            var content = Content(lines.ToArray());

            var read = content.GetNetInfos();
            // Only the two exported colours are read back; Net4, which comes after the missing
            // Net3, is not.
            Assert.Equal(netColours.OrderBy(c => c.Key), read.OrderBy(c => c.Key));
            // Net names match whatever their case, so vcc finds VCC.
            Assert.Equal(0x000000FFu, read["vcc"]);
            // Handle H is mapped twice and keeps its first mapping, \A. K has no UniqueIdMapping
            // and gives no entry.
            Assert.Equal(new Dictionary<string, string> { ["H"] = "\\A" }, content.GetUniqueIdsMappings());
        }
    }
}
