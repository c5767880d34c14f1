using Melnotro.TemplateManager.Common;
using Melnotro.TemplateManager.DataInfo;
using RT_Workspace;
using Xunit;

namespace Melnotro.Tests.TemplateManager
{
    /// <summary>
    /// The template manager's rules on template files and stored defaults: the kind a file is
    /// uploaded as, the files a kind takes as a template or as a default, and a default stored as a
    /// vault item link.
    /// </summary>
    public class TemplateKindsTests
    {
        [Fact]
        public void A_file_is_uploaded_as_the_kind_of_its_template_extension_and_a_default_also_takes_the_document()
        {
            Assert.Equal(TTemplateKind.tkSchematic, Utils.GetTemplateKindByFileNameForUpload(@"C:\T\A4.SchDot"));
            Assert.Equal(TTemplateKind.tkFootprint, Utils.GetTemplateKindByFileNameForUpload("Parts.PCBLIB"));
            Assert.Equal(TTemplateKind.tkDraftsmanDocument, Utils.GetTemplateKindByFileNameForUpload("Drawing.DwfDot"));
            Assert.Null(Utils.GetTemplateKindByFileNameForUpload("Sheet.SchDoc"));

            Assert.False(Utils.IsSupportedTemplateFile("Sheet.SchDoc", TTemplateKind.tkSchematic, false));
            Assert.True(Utils.IsSupportedTemplateFile("Sheet.SchDoc", TTemplateKind.tkSchematic, true));
            Assert.True(Utils.IsSupportedTemplateFile("Bom.xlsx", TTemplateKind.tkBOM, false));
        }

        [Fact]
        public void A_default_stored_as_a_vault_link_names_its_item_and_only_a_project_default_has_a_sub_kind()
        {
            var server = new DefaultTemplateInfo(TTemplateKind.tkProject, "PCBPROJECT",
                "dxp://VaultExplorer:Navigate_URL?VaultGUID=V-1&ItemGUID=I-7&FileExt=PrjPcb");
            Assert.Equal("I-7", server.ItemGuid());
            Assert.Equal("PCBPROJECT", server.SubKind());

            var local = new DefaultTemplateInfo(TTemplateKind.tkSchematic, "SCH", @"C:\Templates\A4.SchDot");
            Assert.True(string.IsNullOrEmpty(local.ItemGuid()));
            Assert.Equal(string.Empty, local.SubKind());
        }
    }
}
