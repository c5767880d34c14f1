/*
 * Provides shared behaviour for document model parameters. Subclasses supply name, value, unique
 * id, description and library-sync flag, and the base builds the descriptor, the virtual and
 * system classification, and the sort order from them. The owner adapter passed at construction
 * supplies the owner document and is returned as the original owner. Pending renames and new
 * values are only stored in this adapter through DM_SetNewName and DM_SetNewValue and read back
 * unchanged. Many other interface members throw NotSupportedException.
 */
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.UDM.AdaptersHelpers;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Layer2Base.Design;

using RT_SchDataModel;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters
{
    /// <summary>
    /// Base class for parameter adapters.
    /// </summary>
    public abstract class ParameterAdapterBase : DMObjectAdapter, IDDMParameter, IParameter
    {
        /// <summary>
        /// Source of DM_OwnerDocument and the object returned by DM_OriginalOwner.
        /// </summary>
        private DMObjectAdapter OwnerObject { get; }

        /// <summary>
        /// Both stay null until the matching DM_SetNew* call, so DM_NewName and DM_NewValue return
        /// null before that.
        /// </summary>
        private string NewName { get; set; }
        private string NewValue { get; set; }

        protected ParameterAdapterBase(System.Guid id, Layer2Id layer2Id, DMObjectAdapter ownerObject) :
            base(id, layer2Id)
        {
            OwnerObject = ownerObject;
        }

        public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdParameter;

        public override string DM_LongDescriptorString() => ObjectsDescriptorsUtils.GetParameterDescriptor(DM_Name(), DM_Value(), DM_UniqueId());

        public override IDocument DM_OwnerDocument() => OwnerObject.DM_OwnerDocument();

        #region IParameter

        public string DM_ConfigurationName() => throw new System.NotSupportedException();

        /// <summary>
        /// Every parameter reports the string kind, whatever its value holds.
        /// </summary>
        public TParameterKind DM_Kind() => TParameterKind.eParameterKind_String;

        public string DM_RawText() => throw new System.NotSupportedException();

        public string DM_NewName() => NewName;

        public string DM_NewValue() => NewValue;

        public bool DM_CalculatingFormula() => throw new System.NotSupportedException();

        public IDMObject DM_OriginalOwner() => OwnerObject;

        public bool DM_Visible() => throw new System.NotSupportedException();

        #endregion

        #region IDDMParameter

        public void DM_SetValue(string value) => throw new System.NotSupportedException();

        /// <summary>
        /// The match ignores case, so "designator" and "COMMENT" both count as virtual. Subclasses
        /// may override this, and ParameterInfoAdapter does.
        /// </summary>
        public virtual bool DM_IsVirtual() =>
            "Designator".EqualsIgnoreCase(DM_Name()) || "Comment".EqualsIgnoreCase(DM_Name());

        public void DM_SetNewName(string value) => NewName = value;

        public void DM_SetNewValue(string value) => NewValue = value;

        public void DM_SetCalculatingFormula(bool value) => throw new System.NotSupportedException();

        public bool DM_GetAllowDatabaseSynchronize() => throw new System.NotSupportedException();

        public string DM_FullName() => null!;

        #endregion

        /// <summary>
        /// The result depends on DM_IsVirtual, so a subclass override of that method also changes
        /// this one.
        /// </summary>
        public bool DM_IsSystemParameter() => ParameterAdapterHelper.IsSystemParameter(DM_Name(), DM_IsVirtual());

        public WS_Interfaces.IVariedValueItem DM_VariedValueItems(int index) => throw new System.NotSupportedException();

        public int DM_VariedValueItemCount() => throw new System.NotSupportedException();

        public bool DM_AreVariedValuesEqual(IParameter other) => throw new System.NotSupportedException();

        public void DM_SetName(string name) => throw new System.NotSupportedException();

        public IParameter DM_Replicate() => throw new System.NotSupportedException();

        public void DM_CopyFrom(IParameter argSource) => throw new System.NotSupportedException();

        #region Abstract

        public abstract string DM_Name();

        public abstract string DM_Value();

        public abstract string DM_UniqueId();

        public abstract string DM_Description();

        public abstract bool DM_GetAllowLibrarySynchronize();

        #endregion

        /// <summary>
        /// Sorts by name, then value, then description, each compared with
        /// AlphaNumericComparatorFast; the first non-zero result decides. For example, two
        /// parameters named "Color" with values "Red" and "Blue" are ordered by value. An object
        /// that is not a parameter returns 1.
        /// </summary>
        protected override int Compare(DMObjectAdapter obj)
        {
            if (obj is not ParameterAdapterBase it)
                return 1;

            var result = AlphaNumericComparatorFast.CompareStr(DM_Name(), it.DM_Name());
            if (result != 0)
                return result;
            result = AlphaNumericComparatorFast.CompareStr(DM_Value(), it.DM_Value());
            if (result != 0)
                return result;
            result = AlphaNumericComparatorFast.CompareStr(DM_Description(), it.DM_Description());
            return result;
        }

        protected override string GetDesignator() => string.Empty;

        /// <summary>
        /// Parameters have no position of their own and always report Point.Empty.
        /// </summary>
        protected override Point GetLocation() => Point.Empty;
    }
}
