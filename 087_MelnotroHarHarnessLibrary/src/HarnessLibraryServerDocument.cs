/*
 * Specializes a schematic library server document for harness libraries. Loading and saving go
 * through the shared harness save/load utility, with the binary serializer and file format version
 * FFV_V5 fixed on both paths. The harness component is reported as the library component type and
 * added to the base class's component type set. Selection and clipboard checks are narrowed to
 * harness library primitives and harness library objects.
 */
using System.Linq;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Classes.Events;
using Melnotro.Edp.Classes.StrongReferences;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces;
using Melnotro.Har.Library;
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.DataModel.Base;
using Melnotro.Sch.DataModel.Schema;
using Melnotro.Sch.DataModel.SchematicLibrary;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Utils.Harness;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Components;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.ViewState;
using RT_ClientServerInterface;
using RT_Consts;
using RT_EdCore;
using RT_SafeInterfaceList;
using RT_SchDataModel;

namespace Melnotro.Har.HarnessLibrary;

public class HarnessLibraryServerDocument : SchLibraryServerDocument
{
    // ctor
    public HarnessLibraryServerDocument(RT_ClientServerInterface.IServerModule serverModule,
        Sch.Interfaces.Compilation.IHarnessChangesWatcher harnessChangesWatcher, IHarnessCoreHelper harnessHelper,
        TemplatesHolder templatesHolder, string kind, string fileName) : base(serverModule, harnessChangesWatcher,
        harnessHelper, templatesHolder, kind, fileName, Rt_Schematic.TObjectId.eSchLib)
    {
    }


    protected override bool LoadLibraryFile(SCHInterfaces.ISchLib library, string documentName)
    {
        return HarnessSaveLoadUtils.Instance.LoadHarnessLibraryFile(library as SCHInterfaces.ISchHarnessLibrary,
            documentName, TSerializerType.eSerializeBinary, TFileFormatVersion.FFV_V5);
    }

    protected override bool SaveLibraryFile(SCHInterfaces.ISchLib library, string documentName)
    {
        // Uses the same serializer and format version as LoadLibraryFile, so a saved file can be
        // read back by this class.
        return HarnessSaveLoadUtils.Instance.SaveHarnessLibraryFile(library as SCHInterfaces.ISchHarnessLibrary,
            documentName, TSerializerType.eSerializeBinary, TFileFormatVersion.FFV_V5);
    }

    protected override Rt_Schematic.TObjectId LibraryComponentType()
    {
        return Rt_Schematic.TObjectId.eHarnessComponent;
    }

    protected override Rt_Schematic.TObjectSet LibraryComponentTypeSet()
    {
        // Extends the base set rather than replacing it, so the base types stay included and the
        // harness component type is added.
        var res = base.LibraryComponentTypeSet();
        res.Set(LibraryComponentType());
        return res;
    }

    public override int GetLocalWindowKind()
    {
        return (int)Rt_Schematic.TDocumentKind.lkLibEditor;
    }

    /// <summary>
    /// Checks the current library selection against the harness primitive list. Returns false as
    /// soon as one object's id is missing from that list. An empty selection returns true.
    /// </summary>
    protected override bool IsOnlyLibPrimitivesSelected()
    {
        var list = new SafeInterfaceList(null);
        SchLibrary.GetState_SelectedObjects().GetState(list);

        foreach (var i in list.GetItems<SCHInterfaces.IGraphicalObject>())
            if (!Rt_Schematic.Consts.HarnessLibPrimitiveArray.Contains(i.GetState_ObjectId()))
                return false;

        return true;
    }

    protected override bool CheckClipboardContainsOnlyLibraryObjects(SCHInterfaces.ISchClipboard schClipboard)
    {
        // Defers the clipboard test to the harness-specific check on the clipboard itself.
        return schClipboard.ContainsOnlyHarnessLibraryObjects();
    }
}
