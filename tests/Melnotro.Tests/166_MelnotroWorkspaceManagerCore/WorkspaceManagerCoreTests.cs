/*
 * Checks three workspace-core helpers against fixed inputs. The first parses and rewrites vault
 * resource identifiers, the second writes schematic coordinates as text with a unit, and the third
 * maps object-kind names to TWorkspaceObjectId values. The tests share no state.
 */
using Melnotro.WorkspaceManager.Core;
using RT_Workspace;
using Xunit;
using SchUnit = Rt_Schematic.TUnit;

namespace Melnotro.Tests.WorkspaceManagerCore
{
    /// <summary>
    /// The workspace manager core's rules: vault resource identifiers, schematic lengths as text and
    /// object kinds by their names.
    /// </summary>
    public class WorkspaceManagerCoreTests
    {
        [Fact]
        public void Vault_resource_identifiers_parse_and_write_back_in_the_legacy_form()
        {
            // The parse accepts a lower-case key, spaces around a value, a value that contains '='
            // and a trailing key with no value. The GUID comes back trimmed, "last" matches Last
            // regardless of case, Extra keeps "a=b", and the valueless "junk" is dropped from the
            // rewritten string.
            var id = new VaultResourceIdentifier("dxp://Vault?vaultguid= V1 &RevisionMode=last&Extra=a=b&junk");
            Assert.Equal("V1", id.VaultGUID);
            Assert.Equal(VaultResourceIdentifier.TRevisionMode.Last, id.RevisionMode);
            Assert.Equal("dxp://VaultExplorer:Navigate_URL?VaultGUID=V1&RevisionMode=Last&Extra=a=b", id.AsString);

            // Assigning AsString parses again. The earlier VaultGUID is cleared rather than kept,
            // and the unrecognised RevisionMode value is left out of the output.
            id.AsString = "dxp://VaultExplorer:Navigate_URL?ItemGUID=I&RevisionMode=nonsense";
            Assert.Equal("", id.VaultGUID);
            Assert.Equal("dxp://VaultExplorer:Navigate_URL?ItemGUID=I", id.AsString);

            // An identifier with an http scheme throws the identifier's own error type instead of
            // producing an identifier.
            Assert.Throws<VaultResourceIdentifier.EVaultResourceIdentifierError>(() => new VaultResourceIdentifier("http://Vault?VaultGUID=V"));
        }

        [Fact]
        public void Schematic_lengths_are_written_in_the_unit_and_accuracy_asked_for()
        {
            // 600000 internal units are 60 mil, 1.524 mm.
            Assert.Equal("60mil", RtSchUtils.CoordUnitToString(600000, SchUnit.eUnitAutoImperial, 3));
            // 60 mil × 0.0254 gives 1.524 mm, which is written to the three decimals asked for.
            Assert.Equal("1.524mm", RtSchUtils.CoordUnitToString(600000, SchUnit.eUnitAutoMetric, 3));
            // At an accuracy of 2, the same length is rounded to 1.52mm.
            Assert.Equal("1.52mm", RtSchUtils.CoordUnitToString(600000, SchUnit.eUnitAutoMetric, 2));
            // Forcing inches gives 60 / 1000 = 0.06in, and trailing zeros beyond that are not
            // written even at accuracy 3.
            Assert.Equal("0.06in", RtSchUtils.CoordUnitToString(600000, SchUnit.eUnitIN, 3));
            Assert.Equal(SchUnit.eUnitAutoMetric, RtSchUtils.PcbUnitToSchUnit(RT_PCB.TUnit.eMetric));
        }

        [Fact]
        public void Object_kinds_are_found_by_their_names()
        {
            // The lookup ignores case ("pcb project") and also accepts other names such as "Board"
            // and "TargetChip". A null name falls back to eIdConnective instead of throwing.
            Assert.Equal(TWorkspaceObjectId.eIdProjectBoardLevel, WMBasicUtils.GetObjectKindFromString("pcb project"));
            Assert.Equal(TWorkspaceObjectId.eIdDocumentPCB, WMBasicUtils.GetObjectKindFromString("Board"));
            Assert.Equal(TWorkspaceObjectId.wmDevice, WMBasicUtils.GetObjectKindFromString("TargetChip"));
            Assert.Equal(TWorkspaceObjectId.eIdConnective, WMBasicUtils.GetObjectKindFromString(null));
        }
    }
}
