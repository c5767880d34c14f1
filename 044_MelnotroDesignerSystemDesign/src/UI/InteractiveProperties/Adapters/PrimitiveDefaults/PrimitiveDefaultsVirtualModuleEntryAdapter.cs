/*
 * Presents the virtual-module-entry defaults as an IVirtualModuleEntryDrawingObject, so the
 * property UI can edit them like a placed entry. It reads and writes only two stored values. The
 * designator is reached through a linked property source made in the constructor. The entry type's
 * setter stores the value and calls SetModified. Pin counts, entry number, addresses, mated parts
 * and parameters return zero, null or empty results, and their mutators do nothing.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_ClientServerInterface;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults;

public class PrimitiveDefaultsVirtualModuleEntryAdapter : PrimitiveDefaultsAdapter<DocumentDefault>,
    IVirtualModuleEntryDrawingObject
{
    private readonly PrimitiveDefaultsLinkedPropertySource designatorSource;

    public PrimitiveDefaultsVirtualModuleEntryAdapter(DocumentDefault documentDefault,
        IDefaultPrimitivesOptionsPageParams optionsPageParams) : base(documentDefault, optionsPageParams)
    {
        designatorSource =
            new PrimitiveDefaultsLinkedPropertySource(DocumentDefaults.VirtualModuleEntry.Designator, optionsPageParams);
    }

    public int GetIdentity()
    {
        return 0;
    }

    public ObjectType GetPrimitiveType()
    {
        return ObjectType.ModuleEntry;
    }

    public IDrawingDocument GetGraphicalDocument()
    {
        return null;
    }

    public bool GetSelectedState()
    {
        return false;
    }

    public ILinkedPropertySource GetDesignator()
    {
        return designatorSource;
    }

    public void AddParameter(string name, string value)
    {
        return;
    }

    public void RemoveParameter(string parameterName)
    {
        return;
    }

    public IDrawingObjectParameter[] GetParameters()
    {
        // Returns an empty array rather than null, so callers can enumerate it without a null
        // check.
        return CollectionHelper.Empty<IDrawingObjectParameter>();
    }

    public EntryType GetEntryType()
    {
        return DocumentDefaults.VirtualModuleEntry.EntryType;
    }

    public void SetEntryType(EntryType entryType)
    {
        DocumentDefaults.VirtualModuleEntry.EntryType = entryType;
        SetModified();
    }

    public int GetNumberOfPins()
    {
        return 0;
    }

    public int GetEntryNumber()
    {
        return 0;
    }

    public bool GetIsSystem()
    {
        return false;
    }

    /// <summary>
    /// The system flag is not stored in the defaults, so the input is ignored, and
    /// CanChangeIsSystem returns false to match.
    /// </summary>
    public void SetIsSystem(bool isSystem)
    {
    }

    public bool CanChangeIsSystem()
    {
        return false;
    }

    public IDrawingObjectAddress[] GetAddresses()
    {
        return CollectionHelper.Empty<IDrawingObjectAddress>();
    }

    public IDrawingObjectMatedPartMap[] GetMatedParts()
    {
        return CollectionHelper.Empty<IDrawingObjectMatedPartMap>();
    }

    public void MapPins(IDrawingObjectMatedPartMap selectedMatedPartMap, PinMappingType mappingType)
    {
        return;
    }

    public IDrawingObjectWithMatedEntry GetMatedEntry()
    {
        return null;
    }

    /// <summary>
    /// Returns true to match SetEntryType, which is the only setter in this class that stores its
    /// input.
    /// </summary>
    public bool CanChangeEntryType()
    {
        return true;
    }
}
