/*
 * Fills a SubcircuitRegistry, either from a list of reuse items or from the components on one
 * schematic sheet. Create is the only way to build an instance, and the constructor resolves the
 * optional client used to open documents. Load uses the update mode and force flag to decide
 * whether to clear the registry or skip work. LoadFromPath registers each sheet component by its
 * vault and revision GUIDs against one shared info.
 */
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.Client;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.Interfaces.SchematicInterfaces;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using System.Linq;

namespace Melnotro.Sch.Core.Subcircuit
{
  public class SubcircuitRegistryLoader
  {
    private SubcircuitRegistry Registry { get; }

    public static SubcircuitRegistryLoader Create(SubcircuitRegistry reg)
    {
      return new SubcircuitRegistryLoader(reg);
    }

    private SubcircuitRegistryLoader(SubcircuitRegistry registry)
    {
      this.Registry = registry;
      this.client = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
    }

    public void Load(ISafeInterfaceList reuseItems, UpdateMode mode, bool force)
    {
      // Any mode other than LocalOnly, or a forced load, clears the registry first. A plain
      // LocalOnly load keeps the existing entries.
      if (mode != UpdateMode.LocalOnly || force)
        this.Registry.Clear(mode);
      // LocalOnly with entries present stops here. LocalOnly on an empty registry goes on, but the
      // loop below adds nothing, because it skips LocalOnly.
      if (mode == UpdateMode.LocalOnly && !this.Registry.IsEmpty())
        return;
      if (this.Registry.IsEmpty() && mode != UpdateMode.LocalOnly)
        mode = UpdateMode.Full;
      int count = reuseItems.GetCount_ISafeInterfaceList();
      for (int index = 0; index < count; ++index)
      {
        // Only vault subcircuit infos are added; local infos and other objects in the list are
        // skipped.
        if (reuseItems.Get_ISafeInterfaceList(index) is ISubcircuitInfo info && mode != UpdateMode.LocalOnly && info is IVaultSubcircuitInfo subcircuitInfo)
          this.Registry.AddSubcircuitFromVault(subcircuitInfo);
      }
    }

    public void LoadFromPath(string filePath, ISubcircuitInfo info)
    {
      // ToList takes a snapshot of the sheet's components before any registration starts.
      foreach (var item in SchIterator.GetObjects<ISchComponent>(LoadSheet(filePath), TLookupDepth.eLookupSheet, TObjectId.eSchComponent).ToList())
      {
        var component = item;
        AddComponentToRegistry(component, info);
      }
    }

    private ISheet? LoadSheet(string documentPath)
    {
      // A document already open on the server is reused; otherwise it is opened with the kind
      // derived from its path.
      var serverDocument = this.client.GetDocumentByPath(documentPath) ?? this.client.OpenDocument(client.GetDocumentKindFromDocumentPath(documentPath), documentPath);
      if (serverDocument == null)
        return null;
      ISheet? isheet = null;
      if (serverDocument is SCHInterfaces.ISCH_DocumentInterface schDocumentInterface)
        isheet = schDocumentInterface.GetISchSheet();
      // The server document's COM reference is released once the sheet has been taken from it.
      ComObjectReleaser.ReleaseComObject(serverDocument);
      return isheet;
    }

    private void AddComponentToRegistry(ISchComponent component, ISubcircuitInfo info)
    {
      if (component == null)
        return;
      var state_VaultGuid = component.GetState_VaultGUID();
      var state_RevisionGuid = component.GetState_RevisionGUID();
      Registry.AddSubcircuitForComponent(state_VaultGuid, state_RevisionGuid, info);
    }

    private readonly RT_ClientServerInterface.IClient client;
  }
}
