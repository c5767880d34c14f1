/*
 * Builds a project from host objects: a top sheet with three parts and a child sheet with one. The
 * add-in's Serializer runs over it for each BOM type, and the tests read the JSON it returns.
 * Project also sets the process-wide host client, and Dispose clears it again. The shared
 * collection keeps these tests from running in parallel with others that set the same client. Each
 * test flattens BOM items to "level:type:sourceId x quantity" strings so it can compare nesting
 * and counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalroZo.Source_Code;
using Newtonsoft.Json.Linq;
using RT_ClientServerInterface;
using RT_Workspace;
using SelsaRix.ConfigurationStore.Enums;
using Xunit;

namespace Melnotro.Tests.GalroZo
{
    /// <summary>
    /// The BOM the add-in builds from a project: one top sheet with R1, R2 (RES) and C1 (CAP) and a
    /// child sheet with R3 (RES). Parts with the same part number (here the library reference)
    /// make one line whose quantity counts them; the BOM type decides how the sheets nest.
    /// </summary>
    [Collection("GalroZo host client")]
    public class BomStructureTests : IDisposable
    {
        /// <summary>
        /// Turns (name, answer) pairs into the table HostObject.Of takes. A repeated name throws,
        /// because ToDictionary rejects duplicate keys.
        /// </summary>
        private static Dictionary<string, Func<object[], object>> Answers(params (string, Func<object[], object>)[] answers)
            => answers.ToDictionary(a => a.Item1, a => a.Item2);

        /// <summary>
        /// A component with a single parameter. Its unique ID is "U" plus the designator, so R1
        /// gets UR1.
        /// </summary>
        private static IComponent Part(string designator, string libraryReference, string value)
        {
            // DM_Parameters ignores its index and always returns this parameter, which matches the
            // DM_ParameterCount of 1.
            var parameter = HostObject.Of<IParameter>(Answers(("DM_Name", a => "Value"), ("DM_Value", a => value)));
            return HostObject.Of<IComponent>(Answers(
                ("DM_PhysicalDesignator", a => designator), ("DM_UniqueId", a => "U" + designator),
                ("DM_LibraryReference", a => libraryReference), ("DM_ParameterCount", a => 1), ("DM_Parameters", a => parameter)));
        }

        /// <summary>
        /// The child and component lookups index the given arrays with the call's first argument,
        /// so an index at or past the counts throws IndexOutOfRangeException. The file name also
        /// serves as the document ID.
        /// </summary>
        private static IDocument Sheet(string name, int indent, IDocument[] children, params IComponent[] parts)
            => HostObject.Of<IDocument>(Answers(
                ("DM_DocumentKind", a => "SCH"), ("DM_FileName", a => name), ("DM_DocumentID", a => name), ("DM_IndentLevel", a => indent),
                ("DM_ChildDocumentCount", a => children.Length), ("DM_ChildDocuments", a => children[(int)a[0]]),
                ("DM_ComponentCount", a => parts.Length), ("DM_Components", a => parts[(int)a[0]])));

        /// <summary>
        /// The host client with GetProductVersion is set here, before the serializer runs. The
        /// project lists only the top sheet as a physical document; the child sheet is reached
        /// through the top sheet.
        /// </summary>
        private static IProject Project(IDocument top)
        {
            DXP.GlobalVars.Client = HostObject.Of<IClient>(Answers(("GetProductVersion", a => "Version 24.1")));
            return HostObject.Of<IProject>(Answers(
                ("DM_ProjectFileName", a => "Board.PrjPcb"), ("DM_ProjectFullPath", a => "/nonexistent/Board.PrjPcb"),
                ("DM_PhysicalDocumentCount", a => 1), ("DM_PhysicalDocuments", a => top)));
        }

        /// <summary>
        /// Builds the fixed two-sheet project and returns the first entry of the serializer's
        /// "bomdocument" array.
        /// </summary>
        private static JObject Bom(EBOMType bomType)
        {
            var child = Sheet("Power.SchDoc", 2, new IDocument[0], Part("R3", "RES", "1k"));
            var top = Sheet("Top.SchDoc", 1, new[] { child }, Part("R1", "RES", "10k"), Part("R2", "RES", "4k7"), Part("C1", "CAP", "1u"));
            return (JObject)JObject.Parse(new Serializer(Project(top), bomType).GetJSON())["bomdocument"][0];
        }

        /// <summary>
        /// For example, the resistor line of the multi-level BOM formats as "1:Part:RESx3".
        /// </summary>
        private static string Line(JToken item) => $"{item["itemLevel"]}:{item["type"]}:{item["sourceId"]}x{item["quantity"]}";

        [Fact]
        public void MultiLevelBomCountsEqualPartsAcrossSheets()
        {
            var bom = Bom(EBOMType.MultiLevel);

            // R1, R2 and R3 share RES, so one line with quantity 3 spans both sheets, while C1
            // stands alone under CAP.
            Assert.Equal(new[] { "1:Part:RESx3", "1:Part:CAPx1" }, bom["items"].Select(Line));
            // The merged line keeps each distinct value once.
            Assert.Equal("10k,4k7,1k", (string)bom["items"][0]["properties"].Single(p => (string)p["name"] == "Value")["value"]);
        }

        [Fact]
        public void CombinedBomNestsSheetsUnderTheProject()
        {
            // The combined BOM has a single root item for the project, which holds the top sheet,
            // which in turn holds the child sheet.
            var root = Bom(EBOMType.Combined)["items"].Single();
            var top = root["items"].Single();

            Assert.Equal("0:Assembly:Board.PrjPcbx1", Line(root));
            Assert.Equal("1:Assembly:Top.SchDocx1", Line(top));
            // On the top sheet, R1 and R2 merge into RES x2 at level 2, and the child sheet
            // follows the parts as an assembly. R3 sits one level deeper, at 3.
            Assert.Equal(new[] { "2:Part:RESx2", "2:Part:CAPx1", "2:Assembly:Power.SchDocx1" }, top["items"].Select(Line));
            Assert.Equal("3:Part:RESx1", Line(top["items"][2]["items"].Single()));
        }

        [Fact]
        public void MergedBomListsTopSheetsOnly()
        {
            // The only item is the top sheet, and it has no children: neither its parts nor the
            // child sheet appear.
            var sheet = Bom(EBOMType.Merged)["items"].Single();

            Assert.Equal("0:Assembly:Top.SchDocx1", Line(sheet));
            Assert.Empty(sheet["items"]);
        }

        [Fact]
        public void CommonPropertiesPassOverAPartWithoutProperties()
        {
            // A component that answers neither a parameter count nor parameters, placed beside a
            // normal R1.
            var bare = HostObject.Of<IComponent>(Answers(("DM_PhysicalDesignator", a => "J1"), ("DM_UniqueId", a => "UJ1"), ("DM_LibraryReference", a => "CONN")));
            var top = Sheet("Top.SchDoc", 1, new IDocument[0], bare, Part("R1", "RES", "10k"));

            // The common properties are still the default library reference and Value, so the bare
            // J1 does not hide R1's properties.
            Assert.Equal(new[] { "Library Reference (Default)", "Value" }, new Serializer(Project(top), EBOMType.MultiLevel).GetCommonProperties());
        }

        /// <summary>
        /// Clears the shared host client so the next test does not see this test's client.
        /// </summary>
        public void Dispose() => DXP.GlobalVars.Client = null;
    }
}
