/*
 * Models a harness wire that records, by unique ID, what it touches: the objects at its two end
 * vertices and any inline splices, wire labels, shields, twists and cables. The property setters
 * turn null into an empty string or empty list, so the IsEndVertex and IsConnectedToAny checks
 * only test Length or Count. Library and vault identity is held in plain Get/Set pairs, and the
 * constructor creates a hidden "Net" parameter that GetFieldObjects exposes. CopyFieldsTo and
 * SetDefault call the base version first and then handle the wire's own state, and
 * SynchronizeFromPartialWire aligns parameters and colors with another wire.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.DataProviders;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.DataModel.Search;
using Melnotro.Sch.Interfaces.Base;
using Melnotro.Sch.Interfaces.Base.Parameter;
using Melnotro.Sch.Interfaces.DataProvider;
using Melnotro.Sch.Interfaces.Objects.Harness;
using RT_Common.SerializationUtils;
using RT_HdmModelRegistry.Registry;
using RT_Object_Plugin;
using RT_SchDataModel;
using Rt_Schematic;
using System;
using System.Collections.Generic;
using System.Linq;
using RT_Workspace;
using Melnotro.Sch.Base;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Data;

namespace Melnotro.Sch.DataModel.Objects.Harness
{
	/// <summary>
	/// Implementation of the <see cref="ISchDataHarnessWire"/> that specifies a wire within a schematic harness connector.
	/// </summary>
	public class SchDataHarnessWire : SchDataHarnessDesignatedCord, ISchDataHarnessWire
	{
		/// <summary>
		/// CopyFieldsTo copies the secondary, tertiary and border colors, SetDefault resets them,
		/// and SynchronizeFromPartialWire takes them from the other wire.
		/// </summary>
		public uint SecondaryColor { get; set; }

		public uint TertiaryColor { get; set; }

		public uint BorderColor { get; set; }

        /// <summary>
        /// Plain flags that this class only copies in CopyFieldsTo and clears in SetDefault;
        /// nothing here reads them.
        /// </summary>
        public bool ShouldSetNameFromLogicalSignal { get; set; }

        public bool ShouldSetNameFromWireLabel { get; set; }

        #region private fields


        /// <summary>
        /// Identity and library fields behind the Get/Set pairs below; they start empty, but their
        /// setters store the argument unchanged, null included, unlike the null-normalising
        /// property setters.
        /// </summary>
        private string vaultGUID = string.Empty;
		private string itemGUID = string.Empty;
		private string revisionGUID = string.Empty;
		private string designItemId = string.Empty;
		private string sourceLibraryName = string.Empty;
		private string libraryPath = string.Empty;
		private string libReference = string.Empty;
		private string databaseTableName = string.Empty;

		/// <summary>
		/// Unique ID of the object at the first end vertex; empty means nothing is attached, which
		/// IsEndVertex1ConnectedToAnyObject tests through Length.
		/// </summary>
		private string endVertex1ConnectedObjectUniqueId = string.Empty;

		private string endVertex2ConnectedObjectUniqueId = string.Empty;

		/// <summary>
		/// ID lists start as the shared ListUtils.EmptyStringList, so a new wire reports no splice,
		/// label, shield, twist or cable connections.
		/// </summary>
		private IReadOnlyList<string> connectedInlineSplicesUniqueIds = ListUtils.EmptyStringList;

		private IReadOnlyList<string> connectedWireLabelsUniqueIds = ListUtils.EmptyStringList;

		private IReadOnlyList<string> connectedShieldsUniqueIds = ListUtils.EmptyStringList;

		private IReadOnlyList<string> connectedTwistsUniqueIds = ListUtils.EmptyStringList;

		private IReadOnlyList<string> connectedCablesUniqueIds = ListUtils.EmptyStringList;

		/// <summary>
		/// Hidden "Net" parameter built in the constructor; GetFieldObjects yields it after the
		/// base field objects.
		/// </summary>
		private ISchDataParameter netName;

		private bool useLibraryName;

		/// <summary>
		/// SetDefault resets this to eComponentKind_Standard, and it is copied through its Get/Set
		/// pair.
		/// </summary>
		private RT_Workspace.TComponentKind componentKind;
        #endregion

        #region Properties

        public string EndVertex1ConnectedObjectUniqueId
        {
            get => endVertex1ConnectedObjectUniqueId;
            // Null becomes empty here, so callers can test Length without a null check.
            set => endVertex1ConnectedObjectUniqueId = value ?? string.Empty;
        }

        public string EndVertex2ConnectedObjectUniqueId
        {
            get => endVertex2ConnectedObjectUniqueId;
            set => endVertex2ConnectedObjectUniqueId = value ?? string.Empty;
        }

        public IReadOnlyList<string> ConnectedInlineSplicesUniqueIds
        {
            get => connectedInlineSplicesUniqueIds;
            // Null becomes ListUtils.EmptyStringList, so Count is always usable in the
            // IsConnectedToAny checks.
            set => connectedInlineSplicesUniqueIds = value ?? ListUtils.EmptyStringList;
        }

        public IReadOnlyList<string> ConnectedWireLabelsUniqueIds
        {
            get => connectedWireLabelsUniqueIds;
            set => connectedWireLabelsUniqueIds = value ?? ListUtils.EmptyStringList;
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

        public bool IsCompoundWire { get; set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SchDataHarnessWire"/> class that specifies a wire within a schematic harness connector.
        /// </summary>
        /// <param name="owner">Specifies the owner container of the object instance.</param>
        /// <param name="objectId">Specifies the type of the object instance.</param>
        public SchDataHarnessWire(ISch_BasicContainer owner, TObjectId objectId)
            : base(owner, objectId, "Wire1")
        {
            // The parameter is created with no owner container and "*" as its text, then hidden,
            // so every wire has a Net parameter from construction onward unless SetNetName
            // replaces it.
            netName = new SchDataParameter(null, TObjectId.eParameter);
            netName.SetName("Net");
            netName.SetText("*");
            netName.SetIsHidden(true);
        }

        /// <summary>
        /// Extends the base field objects with the net name parameter, yielded last so the base
        /// ordering is kept.
        /// </summary>
        public override IEnumerable<ISchDataObject> GetFieldObjects()
        {
            foreach (ISchDataObject dataObject in base.GetFieldObjects())
            {
                yield return dataObject;
            }

            yield return netName;
        }

        /// <summary>
        /// Replaces the held parameter object itself rather than its text; GetFieldObjects then
        /// yields the new instance.
        /// </summary>
        public void SetNetName(ISchDataParameter value)
        {
            netName = value;
        }

        public ISchDataParameter GetNetName()
        {
            return netName;
        }

        public bool IsEndVertex1ConnectedToAnyObject()
        {
            return EndVertex1ConnectedObjectUniqueId.Length != 0;
        }

        public bool IsEndVertex2ConnectedToAnyObject()
        {
            return EndVertex2ConnectedObjectUniqueId.Length != 0;
        }

        public bool IsConnectedToAnyInlineSplice()
        {
            return ConnectedInlineSplicesUniqueIds.Count != 0;
        }

        public bool IsConnectedToAnyWireLabel()
        {
            return ConnectedWireLabelsUniqueIds.Count != 0;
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

        public RT_Workspace.TComponentKind GetComponentKind()
        {
            return componentKind;
        }

        public void SetComponentKind(RT_Workspace.TComponentKind value)
        {
            componentKind = value;
        }

        public string GetVaultGUID()
        {
            return vaultGUID;
        }

        public void SetVaultGUID(string value)
        {
            vaultGUID = value;
        }

        public string GetItemGUID()
        {
            return itemGUID;
        }

        public void SetItemGUID(string value)
        {
            itemGUID = value;
        }

        public string GetRevisionGUID()
        {
            return revisionGUID;
        }

        public void SetRevisionGUID(string value)
        {
            revisionGUID = value;
        }

        public string GetDesignItemId()
        {
            return designItemId;
        }

        public void SetDesignItemId(string value)
        {
            designItemId = value;
        }

        public string GetSourceLibraryName()
        {
            return sourceLibraryName;
        }

        public void SetSourceLibraryName(string value)
        {
            sourceLibraryName = value;
        }

        public string GetLibraryPath()
        {
            return libraryPath;
        }

        public void SetLibraryPath(string value)
        {
            libraryPath = value;
        }

        public string GetLibReference()
        {
            return libReference;
        }

        public void SetLibReference(string value)
        {
            libReference = value;
        }

        public bool GetUseLibraryName()
        {
            return useLibraryName;
        }

        public void SetUseLibraryName(bool value)
        {
            useLibraryName = value;
        }

        public string GetDatabaseTableName()
        {
            return databaseTableName;
        }

        public void SetDatabaseTableName(string value)
        {
            databaseTableName = value;
        }

        /// <summary>
        /// Runs the base copy first, then copies colors, connection IDs, name flags, library
        /// identity, the compound flag and component kind, but only when the target is a harness
        /// wire; other targets get just the base fields.
        /// </summary>
        public override void CopyFieldsTo(ISchDataObject dataObject)
        {
            base.CopyFieldsTo(dataObject);
            if (dataObject is ISchDataHarnessWire harnessWireObject)
            {
                harnessWireObject.SecondaryColor = SecondaryColor;
                harnessWireObject.TertiaryColor = TertiaryColor;
                harnessWireObject.BorderColor = BorderColor;
                harnessWireObject.EndVertex1ConnectedObjectUniqueId = EndVertex1ConnectedObjectUniqueId;
                harnessWireObject.EndVertex2ConnectedObjectUniqueId = EndVertex2ConnectedObjectUniqueId;
                harnessWireObject.ConnectedInlineSplicesUniqueIds = ConnectedInlineSplicesUniqueIds;
                harnessWireObject.ConnectedWireLabelsUniqueIds = ConnectedWireLabelsUniqueIds;
                harnessWireObject.ConnectedShieldsUniqueIds = ConnectedShieldsUniqueIds;
                harnessWireObject.ConnectedTwistsUniqueIds = ConnectedTwistsUniqueIds;
                harnessWireObject.ConnectedCablesUniqueIds = ConnectedCablesUniqueIds;
                harnessWireObject.ShouldSetNameFromLogicalSignal = ShouldSetNameFromLogicalSignal;
                harnessWireObject.ShouldSetNameFromWireLabel = ShouldSetNameFromWireLabel;
                harnessWireObject.SetVaultGUID(GetVaultGUID());
                harnessWireObject.SetItemGUID(GetItemGUID());
                harnessWireObject.SetRevisionGUID(GetRevisionGUID());
                harnessWireObject.SetDesignItemId(GetDesignItemId());
                harnessWireObject.SetSourceLibraryName(GetSourceLibraryName());
                harnessWireObject.SetLibraryPath(GetLibraryPath());
                harnessWireObject.SetLibReference(GetLibReference());
                harnessWireObject.SetUseLibraryName(GetUseLibraryName());
                harnessWireObject.SetDatabaseTableName(GetDatabaseTableName());
                harnessWireObject.IsCompoundWire = IsCompoundWire;
                harnessWireObject.SetComponentKind(GetComponentKind());
            }
        }

        /// <summary>
        /// Base defaults are applied first so the wire-specific values below override them: library
        /// name, path and reference become "*", the vault, item, revision and design IDs and the
        /// table name become empty, and library-name use is switched on.
        /// </summary>
        public override void SetDefault(TUnitSystem unit)
        {
            base.SetDefault(unit);
            // The three color values are fixed numbers here and are not read from preferences.
            SecondaryColor = 255u;
            TertiaryColor = 65535u;
            BorderColor = 0u;
            EndVertex1ConnectedObjectUniqueId = string.Empty;
            EndVertex2ConnectedObjectUniqueId = string.Empty;
            ConnectedInlineSplicesUniqueIds = ListUtils.EmptyStringList;
            ConnectedWireLabelsUniqueIds = ListUtils.EmptyStringList;
            ConnectedShieldsUniqueIds = ListUtils.EmptyStringList;
            ConnectedTwistsUniqueIds = ListUtils.EmptyStringList;
            ConnectedCablesUniqueIds = ListUtils.EmptyStringList;
            ShouldSetNameFromLogicalSignal = false;
            ShouldSetNameFromWireLabel = false;
            SetVaultGUID(string.Empty);
            SetItemGUID(string.Empty);
            SetRevisionGUID(string.Empty);
            SetDesignItemId(string.Empty);
            SetSourceLibraryName("*");
            SetLibraryPath("*");
            SetLibReference("*");
            useLibraryName = true;
            databaseTableName = string.Empty;
            IsCompoundWire = false;
            componentKind = TComponentKind.eComponentKind_Standard;
        }

        /// <summary>
        /// Collects the non-empty end-vertex IDs, then removes each one that matches the unique ID
        /// of a pin or harness wire break found in the owner container. For example, ends "A" and
        /// "B" with a pin "A" in the container give ["B"]; if both ends are empty, the list is
        /// empty before the scan.
        /// </summary>
        public IReadOnlyList<string> GetConnectedToPins()
        {
            var result = new List<string>();

            if (IsEndVertex1ConnectedToAnyObject())
            {
                result.Add(EndVertex1ConnectedObjectUniqueId);
            }

            if (IsEndVertex2ConnectedToAnyObject())
            {
                result.Add(EndVertex2ConnectedObjectUniqueId);
            }

            // The iterator is limited to the eLookupContainer depth and filtered to pins and
            // harness wire breaks.
            var iter = new SchDataIterator(GetOwnerContainer());
            iter.SetDepth(TLookupDepth.eLookupContainer);
            iter.AddObjectIdFilter(new TObjectSet(TObjectId.ePin, TObjectId.eHarnessWireBreak));
            foreach (var obj in iter)
            {
                // List.Remove drops only the first equal entry and ignores IDs that are not in the
                // list.
                result.Remove(obj.GetUniqueId());
            }
            return result;
        }

        /// <summary>
        /// Delegates to HarnessWireParametersOverrides with this wire as context.
        /// </summary>
        public string GetParameterDisplayStringOverride(ISchDataParameter parameter)
        {
            return HarnessWireParametersOverrides.GetParameterDisplayStringOverride(this, parameter);
        }

        /// <summary>
        /// Makes this wire's parameters follow another wire. Each parameter takes the other wire's
        /// text for the same name, else the text from mergedParameters, else it is removed. Then
        /// the main, secondary, tertiary and border colors are taken from the other wire. Returns
        /// false without changing anything when otherWireData is null. Example: own parameters
        /// Length and Gauge, the other wire holds only "length"="5", and merged holds Gauge="1";
        /// Length becomes 5 and Gauge becomes 1.
        /// </summary>
        public bool SynchronizeFromPartialWire(
            ISchDataHarnessWire otherWireData,
            Dictionary<string, string> mergedParameters)
        {
            if (otherWireData is null)
            {
                return false;
            }

            // The name lookup into the other wire ignores case, and ToDictionary throws if two of
            // its parameters have names that are equal when case is ignored.
            Dictionary<string, string> otherParameters = SchDataIterator.GetObjects<ISchDataParameter>(otherWireData)
                .ToDictionary(
                    p => p.GetName(),
                    p => p.GetText(),
                    StringComparer.OrdinalIgnoreCase);

            foreach (ISchDataParameter parameter in SchDataIterator.GetObjects<ISchDataParameter>(this))
            {
                string parameterName = parameter.GetName();
                // The other wire takes priority, and mergedParameters is read only for names the
                // other wire lacks, using that dictionary's own comparer.
                if (otherParameters.TryGetValue(parameterName, out string otherParameterValue))
                {
                    parameter.SetText(otherParameterValue);
                }
                else if (mergedParameters.TryGetValue(parameterName, out string mergedParameterValue))
                {
                    parameter.SetText(mergedParameterValue);
                }
                else
                {
                    RemoveEx(parameter);
                }
            }

            // Colors are taken after the parameter pass, whatever it changed, and the method then
            // reports success.
            SetColor(otherWireData.GetColor());
            SecondaryColor = otherWireData.SecondaryColor;
            TertiaryColor = otherWireData.TertiaryColor;
            BorderColor = otherWireData.BorderColor;
            return true;
        }
    }
}
