/*
 * Supplies footprint templates, recognising local files by the PCB library extensions, keeping the
 * base class server listing and reporting that server templates cannot be fetched for editing.
 */
using RT_Workspace;
using static Melnotro.TemplateManager.Common.Consts;

namespace Melnotro.TemplateManager.DataProviders;

public class DataProviderFootprint : DataProviderBase
{
    protected override string[] FileTemplateExtensions => FileTemplateExtensionsPCBLibrary;

    public override TTemplateKind Kind => TTemplateKind.tkFootprint;

    public override string ContentTypeGuid => "CB09A478-E317-11DF-B822-12313F0024A2";

    public override bool IsSupportedGetServerTemplatesForEditing => false;
}
