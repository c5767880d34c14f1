/*
 * Presents the module entry defaults in DocumentDefault.ModuleEntry as a module entry object that
 * can also take part in mated-entry handling. Only the designator label, the entry type and the
 * IsSystem flag are editable. The last two are written straight to the stored defaults, followed
 * by SetModified. Pin count, entry number, addresses, mated parts and the mated entry return zero,
 * empty or null values, and the mapping and parameter setters do nothing. Both CanChange checks
 * return true, so the entry type and the system flag always report as changeable.
 */
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using RT_ClientServerInterface;
using Rt_SystemDesign;
using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters.PrimitiveDefaults
{
    public class PrimitiveDefaultsModuleEntryAdapter : PrimitiveDefaultsAdapter<DocumentDefault>,
        IModuleEntryDrawingObject, IDrawingObjectWithMatedEntry
     {
        /// <summary>
        /// Built once in the constructor over ModuleEntry.Designator and returned on every
        /// GetDesignator call.
        /// </summary>
        private PrimitiveDefaultsLinkedPropertySource designatorSource;
        public PrimitiveDefaultsModuleEntryAdapter(DocumentDefault documentDefault, IDefaultPrimitivesOptionsPageParams optionsPageParams)
            : base(documentDefault, optionsPageParams)
        {
            // DocumentDefaults is already assigned by the base constructor, so the entry's
            // designator defaults can be read here.
            designatorSource = new PrimitiveDefaultsLinkedPropertySource(DocumentDefaults.ModuleEntry.Designator, optionsPageParams);
        }

        public int GetIdentity()
        {
            return 0;
        }

        public ObjectType GetPrimitiveType()
        {
            return ObjectType.ModuleEntry;
        }

        public IDrawingDocument? GetGraphicalDocument()
        {
            return null;
        }

        public bool GetSelectedState()
        {
            return false;
        }

        public ILinkedPropertySource? GetDesignator()
        {
            return designatorSource;
        }

        public void AddParameter(string name, string value)
        {
        }

        public void RemoveParameter(string parameterName)
        {
        }

        public IDrawingObjectParameter[] GetParameters()
        {
            return CollectionHelper.Empty<IDrawingObjectParameter>();
        }

        public EntryType GetEntryType()
        {
            // Unlike the placeholder members, the entry type is backed by the stored defaults and
            // round-trips through SetEntryType.
            return DocumentDefaults.ModuleEntry.EntryType;
        }

        public void SetEntryType(EntryType entryType)
        {
            DocumentDefaults.ModuleEntry.EntryType = entryType;
            SetModified();
        }

        public int GetNumberOfPins()
        {
            // A default entry has no pins or position in a module, so both the pin count and the
            // entry number read 0.
            return 0;
        }

        public int GetEntryNumber()
        {
            return 0;
        }

        public bool GetIsSystem()
        {
            return DocumentDefaults.ModuleEntry.IsSystem;
        }

        public void SetIsSystem(bool isSystem)
        {
            DocumentDefaults.ModuleEntry.IsSystem = isSystem;
            SetModified();
        }

        public bool CanChangeIsSystem()
        {
            return true;
        }

        public IDrawingObjectAddress[] GetAddresses()
        {
            return CollectionHelper.Empty<IDrawingObjectAddress>();
        }

        public IDrawingObjectMatedPartMap[] GetMatedParts()
        {
            // Returns an empty array rather than null, so callers can enumerate mated parts
            // without a null check.
            return CollectionHelper.Empty<IDrawingObjectMatedPartMap>();
        }

        /// <summary>
        /// Has no effect, because there is no mated part or pin set to map against.
        /// </summary>
        public void MapPins(IDrawingObjectMatedPartMap selectedMatedPartMap, PinMappingType mappingType)
        {
            
        }

        public IDrawingObjectWithMatedEntry? GetMatedEntry()
        {
            // There is never a mated entry for a default, so this is null even though the class
            // implements the mated-entry interface.
            return null;
        }

        public bool CanChangeEntryType() 
        {
            return true;
        }
    }
}
