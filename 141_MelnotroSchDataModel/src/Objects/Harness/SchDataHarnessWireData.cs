/*
 * Models the data of a harness wire: name, comment, description, color, and the unique IDs of what
 * it connects to at both end vertices and among shields, twists, cables and inline splices.
 * Setters turn null into empty strings or ListUtils.EmptyStringList, so the IsConnected checks
 * only test Length or Count. The Get methods for connected objects turn stored IDs back into
 * objects through the owning document via GetConnectedObjectById. CopyFieldsTo and SetDefault call
 * the base version first and then handle this class's fields.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Base;
using Melnotro.Sch.Interfaces.Base.ParametrizedLength;
using Melnotro.Sch.Interfaces.Objects;
using RT_Common.SerializationUtils;
using RT_Platform_Plugin.Localization;
using Rt_Schematic;
using RT_SchDataModel;
using System.Collections.Generic;
using System.Drawing;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_Sch_ModelRegistry.Registry;
using RT_Workspace;
using Melnotro.Sch.DataModel.Iterator;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
	/// <summary>
	/// Implementation of the <see cref="ISchDataHarnessWireData"/> that specifies a wire data.
	/// </summary>
	public sealed class SchDataHarnessWireData : SchDataHarnessBundleSubLineData, ISchDataHarnessWireData, IParameterizedLengthItem
	{
        #region private fields

        /// <summary>
        /// Text fields start empty and never become null through the properties below.
        /// </summary>
        private string name = string.Empty;

		private string comment = string.Empty;

		private string description = string.Empty;

		/// <summary>
		/// End-vertex IDs; when one is empty there is no attached object, and
		/// GetEndVertex1ConnectedObject or GetEndVertex2ConnectedObject returns null.
		/// </summary>
		private string endVertex1ConnectedObjectUniqueId = string.Empty;

		private string endVertex2ConnectedObjectUniqueId = string.Empty;

        /// <summary>
        /// Connection ID lists; GetConnectedCable and GetConnectedTwist index into the cable and
        /// twist lists directly.
        /// </summary>
        private IReadOnlyList<string> connectedShieldsUniqueIds = ListUtils.EmptyStringList;

        private IReadOnlyList<string> connectedTwistsUniqueIds = ListUtils.EmptyStringList;

        private IReadOnlyList<string> connectedCablesUniqueIds = ListUtils.EmptyStringList;

		private IReadOnlyList<string> connectedInlineSplicesUniqueIds = ListUtils.EmptyStringList;

        /// <summary>
        /// SetDefault resets this to eComponentKind_Standard, and CopyFieldsTo copies it.
        /// </summary>
        private RT_Workspace.TComponentKind componentKind;
        #endregion

        #region Properties

        /// <summary>
        /// Not normalised; SetDefault sets it from the graphical border color preference.
        /// </summary>
        public uint Color { get; set; }

		/// <summary>
		/// Null assigned to Name, Comment or Description is stored as an empty string.
		/// </summary>
		public string Name
		{
			get => name;
			set => name = value ?? string.Empty;
		}

        public string Comment
        {
            get => comment;
            set => comment = value ?? string.Empty;
        }


        public string Description
		{
			get => description;
			set => description = value ?? string.Empty;
		}

		public string EndVertex1ConnectedObjectUniqueId
		{
			get => endVertex1ConnectedObjectUniqueId;
			set => endVertex1ConnectedObjectUniqueId = value ?? string.Empty;
		}

		public string EndVertex2ConnectedObjectUniqueId
		{
			get => endVertex2ConnectedObjectUniqueId;
			set => endVertex2ConnectedObjectUniqueId = value ?? string.Empty;
		}

        public IReadOnlyList<string> ConnectedShieldsUniqueIds
        {
            get => connectedShieldsUniqueIds;
            set => connectedShieldsUniqueIds = value ?? ListUtils.EmptyStringList;
        }

        public IReadOnlyList<string> ConnectedTwistsUniqueIds
        {
            get => connectedTwistsUniqueIds;
            set => connectedTwistsUniqueIds = value ?? ListUtils.EmptyStringList;
        }

        public IReadOnlyList<string> ConnectedCablesUniqueIds
        {
            get => connectedCablesUniqueIds;
            set => connectedCablesUniqueIds = value ?? ListUtils.EmptyStringList;
        }

		public IReadOnlyList<string> ConnectedInlineSplicesUniqueIds
		{
			get => connectedInlineSplicesUniqueIds;
			set => connectedInlineSplicesUniqueIds = value ?? ListUtils.EmptyStringList;
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="SchDataHarnessWireData"/> class that specifies a wire data.
		/// </summary>
		/// <param name="owner">Specifies the owner container of the object instance.</param>
		/// <param name="objectId">Specifies the type of the object instance.</param>
		public SchDataHarnessWireData(ISch_BasicContainer owner, Rt_Schematic.TObjectId objectId)
			: base(owner, objectId)
		{
        }

        /// <summary>
        /// HarnessWireParametersOverrides works out the color name from this object; it is not
        /// stored here.
        /// </summary>
        public string GetColorName()
        {
            return HarnessWireParametersOverrides.GetColorName(this);
        }

       /// <summary>
       /// Tests Length only, because the setter never lets the value become null.
       /// </summary>
       public bool IsEndVertex1ConnectedToAnyObject()
        {
            return EndVertex1ConnectedObjectUniqueId.Length != 0;
        }

        public bool IsEndVertex2ConnectedToAnyObject()
        {
            return EndVertex2ConnectedObjectUniqueId.Length != 0;
        }

        public bool IsConnectedToAnyShield()
        {
            return ConnectedShieldsUniqueIds.Count != 0;
        }

        public bool IsConnectedToAnyTwist()
        {
            return ConnectedTwistsUniqueIds.Count != 0;
        }

        public bool IsConnectedToAnyCable()
        {
            return ConnectedCablesUniqueIds.Count != 0;
        }

        public bool IsConnectedToAnyInlineSplice()
        {
            return ConnectedInlineSplicesUniqueIds.Count != 0;
        }

        /// <summary>
        /// The base copy runs first, and the wire fields follow only when the target is wire data.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            if (dataObject is ISchDataHarnessWireData wireData)
            {
                wireData.Name = Name;
                wireData.Comment = Comment;
                wireData.Description = Description;
                wireData.Color = Color;
                wireData.EndVertex1ConnectedObjectUniqueId = EndVertex1ConnectedObjectUniqueId;
                wireData.EndVertex2ConnectedObjectUniqueId = EndVertex2ConnectedObjectUniqueId;
                wireData.ConnectedShieldsUniqueIds = ConnectedShieldsUniqueIds;
                wireData.ConnectedTwistsUniqueIds = ConnectedTwistsUniqueIds;
                wireData.ConnectedCablesUniqueIds = ConnectedCablesUniqueIds;
                wireData.ConnectedInlineSplicesUniqueIds = ConnectedInlineSplicesUniqueIds;
                wireData.SetComponentKind(GetComponentKind());
            }
        }

		/// <summary>
		/// Base defaults first, then the wire fields; the color is read from
		/// SchDataColorPreferences at the moment SetDefault runs, so it follows the current
		/// preference rather than a fixed number.
		/// </summary>
		public override void SetDefault(TUnitSystem unit)
		{
			base.SetDefault(unit);
			Name = string.Empty;
			Comment = string.Empty;
			Description = string.Empty;
            Color = SchDataColorPreferences.Instance.GetGraphicalBorder();
			EndVertex1ConnectedObjectUniqueId = string.Empty;
			EndVertex2ConnectedObjectUniqueId = string.Empty;
            ConnectedShieldsUniqueIds = ListUtils.EmptyStringList;
            ConnectedTwistsUniqueIds = ListUtils.EmptyStringList;
            ConnectedCablesUniqueIds = ListUtils.EmptyStringList;
			ConnectedInlineSplicesUniqueIds = ListUtils.EmptyStringList;
			componentKind = TComponentKind.eComponentKind_Standard;
        }

        public TComponentKind GetComponentKind()
        {
            return componentKind;
        }

        public void SetComponentKind(TComponentKind value)
        {
            componentKind = value;
        }

        /// <summary>
        /// Resolves the stored ID through the document; returns null when the ID is empty or the
        /// document is not an ISchDataDocument.
        /// </summary>
        public ISchDataObject GetEndVertex1ConnectedObject()
        {
            return GetConnectedObjectById(EndVertex1ConnectedObjectUniqueId);
        }

        public ISchDataObject GetEndVertex2ConnectedObject()
        {
            return GetConnectedObjectById(EndVertex2ConnectedObjectUniqueId);
        }

        /// <summary>
        /// index must lie in 0..Count-1 of ConnectedCablesUniqueIds, and the list's indexer decides
        /// what happens outside that range; a valid index holding an empty ID yields null.
        /// </summary>
        public ISchDataObject GetConnectedCable(int index)
        {
            return GetConnectedObjectById(ConnectedCablesUniqueIds[index]);
        }

        /// <summary>
        /// Same rules as GetConnectedCable, applied to the twist ID list.
        /// </summary>
        public ISchDataObject GetConnectedTwist(int index)
        {
            return GetConnectedObjectById(ConnectedTwistsUniqueIds[index]);
        }
        
		/// <summary>
		/// Delegates display-string overrides to HarnessWireParametersOverrides with this wire data
		/// as context.
		/// </summary>
		public string GetParameterDisplayStringOverride(ISchDataParameter parameter)
		{
            return HarnessWireParametersOverrides.GetParameterDisplayStringOverride(this, parameter);
        }

        /// <summary>
        /// Shared resolver: the empty-ID check comes first, so no document lookup happens for
        /// unattached slots, and whatever GetObjectByUniqueId returns for an ID is passed back
        /// unchanged.
        /// </summary>
        private ISchDataObject GetConnectedObjectById(string objectId)
        {
            if (objectId.Length != 0 &&
                GetDocument() is ISchDataDocument schDataDocument)
            {
                return schDataDocument.GetObjectByUniqueId(objectId);
            }

            return null;
        }
    }
}
