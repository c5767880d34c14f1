/*
 * Wraps a layer-2 source object as a design-model object that can be described, located,
 * cross-probed, parameter-queried and sorted. Concrete subclasses supply the kind, owner document,
 * descriptors, designator, location, source object and parameter adapters. The base derives
 * location text, cross-probe strings and handles from those hooks. Parameters are collected once,
 * on first use, through a virtual hook. Ordering compares kind, designator, document path,
 * subclass rules, location and finally the layer-2 id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Har.LayoutDrawing;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.Adapters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using rt_basic;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public abstract class DMObjectAdapter : IDDMObject, IDMObject, IComparable<DMObjectAdapter>
    {
        /// <summary>
        /// Stores both identities; Id feeds DM_ObjectAdress and Layer2Id is the last tie-breaker in
        /// CompareTo.
        /// </summary>
        protected DMObjectAdapter(Guid id, Layer2Id layer2Id)
        {
            Id = id;
            Layer2Id = layer2Id;
            // Only the delegate is created here, so the virtual CollectParameterAdapters runs on
            // first parameter access, after the derived constructor has finished; Lazy's default
            // mode runs it at most once even across threads.
            ParameterAdaptersLazy = new Lazy<IReadOnlyList<ParameterAdapterBase>>(CollectParameterAdapters);
        }

        public Guid Id { get; }
        public Layer2Id Layer2Id { get; }
        /// <summary>
        /// Subclasses override this to expose parameters; the base shares one static empty list, so
        /// DM_ParameterCount is 0 and any DM_Parameters index is out of range.
        /// </summary>
        protected virtual IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters() => EmptyParameterAdapters;


        public abstract string DM_LongDescriptorString();
        /// <summary>
        /// Derived from the Guid's hash, so two adapters with the same Id report the same value.
        /// </summary>
        public nint DM_ObjectAdress() => (nint)Id.GetHashCode();
        public abstract IDocument DM_OwnerDocument();
        public abstract TWorkspaceObjectId DM_ObjectKind();

        /// <summary>
        /// The index is not checked here; valid values are 0 to DM_ParameterCount() - 1 over the
        /// list cached by the Lazy.
        /// </summary>
        public virtual IParameter DM_Parameters(int index) => ParameterAdaptersLazy.Value[index];

        public virtual int DM_ParameterCount() => ParameterAdaptersLazy.Value.Count;

        public bool DM_IsInferredObject()
        {
            return false;
        }

        /// <summary>
        /// Only sources implementing ISchDataGraphicalObject have a position; anything else,
        /// including a null source, yields the sentinel that DM_LocationString tests for.
        /// </summary>
        public virtual int DM_LocationX()
        {
            if (GetSourceObject() is ISchDataGraphicalObject graphicalObject)
            {
                return graphicalObject.GetLocation().X;
            }
            return -9999;
        }

        public virtual int DM_LocationY()
        {
            if (GetSourceObject() is ISchDataGraphicalObject graphicalObject)
            {
                return graphicalObject.GetLocation().Y;
            }
            return -9999;
        }

        public int DM_GeneralField()
        {
            // not needed
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds "x,y" text from DM_LocationX and DM_LocationY, formatted in the document's unit
        /// system when the owner is a DocumentAdapter.
        /// </summary>
        public string DM_LocationString()
        {
            int locX = DM_LocationX();
            int locY = DM_LocationY();
            // Either coordinate at the -9999 sentinel means the source has no position, giving
            // "Unknown".
            if (locX != -9999 && locY != -9999)
            {
                if (DM_OwnerDocument() is DocumentAdapter documentAdapter)
                {
                    TUnitSystem unitSystem = documentAdapter.Document.UnitSystem;
                    var x = UnitConverter.CoordUnitToString(locX, unitSystem);
                    var y = UnitConverter.CoordUnitToString(locY, unitSystem);
                    return x + "," + y;
                }
                // Without a DocumentAdapter owner the raw integer coordinates are used, e.g. 120
                // and -40 give "120,-40".
                return $"{locX},{locY}";
            }
            return "Unknown";
        }

        public virtual string DM_ShortDescriptorString() => DM_LongDescriptorString();
        public virtual string DM_ObjectKindString() => DM_ObjectKind().GetWorkspaceObjectIdEnumAsString();
        public string DM_ObjectKindStringForCrossProbe() => DM_ObjectKindString();
        public virtual string DM_PrimaryCrossProbeString() => null;
        public virtual string DM_SecondaryCrossProbeString() => null;

        /// <summary>
        /// For a kind string "Wire", primary "P1" and no secondary, the result is
        /// "ObjectKind=Wire|PrimaryId=P1"; a null primary leaves "PrimaryId=" empty.
        /// </summary>
        public string DM_FullCrossProbeString()
        {
            string secondaryId = DM_SecondaryCrossProbeString();
            // The SecondaryId segment is added only when the secondary string is neither null nor
            // empty.
            return $"ObjectKind={DM_ObjectKindStringForCrossProbe()}|PrimaryId={DM_PrimaryCrossProbeString()}" +
                   (string.IsNullOrEmpty(secondaryId) ? string.Empty : "|SecondaryId=" + secondaryId);
        }


        /// <summary>
        /// Returns the Image Index for a given Object Kind used by DXP
        /// </summary>
        public virtual int DM_ImageIndex() => DM_ObjectKind().GetImageIndicesForObjects();

        /// <summary>
        /// Both return null when DM_OwnerDocument returns null, and those nulls reach CompareTo's
        /// path comparison.
        /// </summary>
        public virtual string DM_OwnerDocumentName() => DM_OwnerDocument()?.DM_FileName();
        public virtual string DM_OwnerDocumentFullPath() => DM_OwnerDocument()?.DM_FullPath();

        public int DM_CurrentSheetInstanceNumber()
        {
            throw new NotImplementedException();
        }

        public bool DM_ValidForNavigation()
        {
            return true;
        }

        public int DM_NetIndex_Flat()
        {
            throw new NotImplementedException(); // Not needed
        }

        public int DM_NetIndex_Sheet()
        {
            throw new NotImplementedException(); // Not needed
        }

        public virtual int DM_NetIndex_SubNet() => -1; // By Default, Subnets aren't processed and therefore -1

        public int DM_SheetIndex_Logical()
        {
            throw new NotImplementedException(); // Not needed
        }

        public int DM_SheetIndex_Physical()
        {
            throw new NotImplementedException(); // Not needed
        }

        public nint DM_PCBObjectHandle()
        {
            throw new NotImplementedException();  // Not needed
        }

        public nint DM_SCHObjectHandle()
        {
            throw new NotImplementedException();  // Not needed
        }

        public string DM_PcbHandle() => null; // Valid only for Net Instance Asset

        /// <summary>
        /// Null when there is no source object; otherwise the source's own handle.
        /// </summary>
        public virtual string DM_SchHandle() => GetSourceObject()?.GetHandle();

        public IVHDLEntity DM_VHDLEntity()
        {
            throw new NotImplementedException(); // Not needed
        }

        public object DM_GetVCSProject()
        {
            throw new NotImplementedException(); // Not needed
        }

        public void DM_SetVCSProject(object value)
        {
            throw new NotImplementedException(); // Not needed
        }

        public bool DM_IsFormulaString(string formula)
        {
            throw new NotImplementedException(); // Not needed
        }

        public string DM_CalculateParameterValue(IParameter parameter)
        {
            throw new NotImplementedException(); // Not needed
        }

        /// <summary>
        /// Reading the property creates the changes adapter if none exists yet, so clearing works
        /// before any changes were recorded.
        /// </summary>
        public void DM_ParameterChangesClear() => ParameterChangesAdapter.Clear();

        public string DM_GetStringParameterValue(string parameterName) => DM_GetParameterByName(parameterName)?.DM_Value();

        /// <summary>
        /// Names match ordinal and case-insensitively; with duplicate names the first in collection
        /// order wins, and no match returns null, which DM_GetStringParameterValue passes through
        /// as a null value.
        /// </summary>
        public IParameter DM_GetParameterByName(string parameterName) =>
            ParameterAdaptersLazy.Value.FirstOrDefault(parameterAdapter => string.Equals(parameterAdapter.DM_Name(), parameterName, StringComparison.OrdinalIgnoreCase));

        public void DM_AddParameterBase(string name, string value)
        {
            throw new NotImplementedException(); // Not needed
        }

        public void DM_DoCrossProbeBase()
        {
            throw new NotImplementedException(); // Not needed
        }

        public bool DM_IsDDMObject()
        {
            return true;
        }

        public bool DM_IsDDMHarnessObject()
        {
            return true;
        }

        public TRect DM_BoundingRectangle()
        {
            throw new NotImplementedException(); // Not needed
        }

        public TRect DM_BoundingRectangle_Full()
        {
            throw new NotImplementedException(); // Not needed
        }

        public TRect DM_BoundingRectangle_Designator()
        {
            throw new NotImplementedException(); // Not needed
        }

        public bool DM_IsObjectDestroyed()
        {
            return false;
        }

        public bool DM_IsPartOfReuseBlock()
        {
            return false;
        }

        public virtual bool IsValidForComparision() => true;

        /// <summary>
        /// Together with GetMemberObject this describes no children by default; a subclass
        /// overriding one should keep the two consistent.
        /// </summary>
        public virtual int MemberCount() => 0;

        public virtual IDDMObject GetMemberObject(int index) => null;

        public string GetRuleScope()
        {
            throw new NotImplementedException(); // Not Needed
        }

        /// <summary>
        /// Default is no source object, which makes the location methods return the sentinel and
        /// DM_SchHandle return null.
        /// </summary>
        public virtual ISchDataObject GetSourceObject() => null;

        public TObjectId GetObjectId()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Sort order: null sorts first, then by kind, designator, owner document full path,
        /// subclass-specific Compare, location, and finally Layer2Id, so objects that tie on
        /// everything else are still ordered by id.
        /// </summary>
        public int CompareTo(DMObjectAdapter second)
        {
            if (second == null)
            {
                return 1;
            }

            // Kinds are ordered by their numeric enum value, so every object of a lower-numbered
            // kind sorts before any object of a higher one.
            int compare = (int)DM_ObjectKind() - (int)second.DM_ObjectKind();
            if (compare != 0)
            {
                return compare;
            }

            compare = AlphaNumericComparatorFast.CompareStr(GetDesignator(), second.GetDesignator());
            if (compare != 0)
            {
                return compare;
            }

            compare = AlphaNumericComparatorFast.CompareStr(DM_OwnerDocumentFullPath(), second.DM_OwnerDocumentFullPath());
            if (compare != 0)
            {
                return compare;
            }

            // Subclasses add their own criteria here; returning 0 passes the decision to location.
            compare = Compare(second);
            if (compare != 0)
            {
                return compare;
            }

            compare = GetLocation().CompareTo(second.GetLocation());
            if (compare == 0)
            {
                // Called only when locations tie.
                return CompareAdapterIds(second.Layer2Id);
            }

            return compare;
        }

        protected abstract int Compare(DMObjectAdapter obj);
        protected abstract string GetDesignator();
        protected abstract Point GetLocation();
        int CompareAdapterIds(Layer2Id objId)
        {
            return Layer2Id.CompareTo(objId);
        }

        /// <summary>
        /// Holds the list built by CollectParameterAdapters; every parameter lookup reads it
        /// through Value.
        /// </summary>
        private Lazy<IReadOnlyList<ParameterAdapterBase>> ParameterAdaptersLazy { get; }

        private static IReadOnlyList<ParameterAdapterBase> EmptyParameterAdapters { get; } = Array.Empty<ParameterAdapterBase>();

        private ParameterChangesAdapter parameterChangesAdapter;
        public ParameterChangesAdapter ParameterChangesAdapter
        {
            // Created on first read and then reused, so every caller shares one changes adapter
            // bound to this object.
            get { return parameterChangesAdapter ?? (parameterChangesAdapter = new ParameterChangesAdapter(this)); }
        }

    }
}
