/*
 * Models a workspace object (a "connective") whose location, selection state and schematic, PCB
 * and VHDL entities live in a reference-counted SharedData block that replicas can share. Writers
 * split that block on demand through UniqueSharedData. Rarely set values such as net and sheet
 * indices and parameter changes sit in an extra-fields block that is allocated only when a
 * non-default value is written. A lazily created parameter list supports adding, looking up,
 * de-duplicating and conflict checking, which raises violations. Parameter lookup also feeds
 * formula evaluation through CalcFunction, which searches this object, its sheet, the parent sheet
 * symbols and the project. The rest produces cross-probe strings, list-view and tree-view exports
 * and recovery saves.
 */
using System;
using System.Collections.Generic;
using DelphiObjects_Interfaces;
using DXP;
using static DXP.Types;
using static DXP.Utils;
using EDP;
using rt_basic;
using Rt_Schematic;
using Rt_TreeListAdapter;
using RT_ClientServerInterface;
using RT_Workspace;
using Melnotro.WorkspaceManager.Core;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Keeps two kinds of storage: SharedData, which may be referenced by several objects and must
    /// be made unique before any write, and fExtraFields, which stays null until a non-default
    /// value needs storing.
    /// </summary>
    internal class Connective :
        DXPConnective, ICalcFunction
    {
        /// <summary>
        /// Connective
        /// </summary>
        public Connective(Connective aDocument)
            : base(aDocument)
        {
            // A new block is created only when none exists yet. The block starts with one
            // reference, owned by this object, and InitFields then fills in its defaults.
            if (SharedData == null)
            {
                SharedData = CreateSharedData();
                SharedData.AddRef();
                InitFields();
            }
            // Init runs on every construction, whether or not the shared block was newly created.
            Init();
        }

        /// <summary>
        /// Init
        /// </summary>
        protected virtual void Init()
        {
            ObjectKind = TWorkspaceObjectId.eIdAbstractObject;

            // With no extra-fields block yet, writing -1 returns early in each index setter, so a
            // fresh object allocates nothing here.
            NetIndex_Flat = -1;
            NetIndex_Sheet = -1;
            NetIndex_SubNet = -1;

            SheetIndex_Logical = -1;
            SheetIndex_Physical = -1;

            // These values are per instance and are never shared, so Init resets them even for
            // objects that share a source's block.
            NeedsToSaveRecovery = false;
            LastSaveTime = DateTime.MinValue;
        }

        /// <summary>
        /// CreateSharedData
        /// </summary>
        protected virtual ConnectiveSharedData CreateSharedData()
        {
            return new ConnectiveSharedData();
        }

        /// <summary>
        /// Builds an object that shares aSource's SharedData instead of copying it. aSource must
        /// not be null, because its SharedData is read unconditionally.
        /// </summary>
        public Connective(Connective aSourceDocument, Connective aSource)
            : base(aSourceDocument)
        {
            // The source block gains its reference before this object's own block is released. If
            // both are the same block, releasing first could drop its count to zero before it is
            // shared again.
            if (aSource.SharedData != null)
            {
                aSource.SharedData.AddRef();
            }
            if (SharedData != null)
            {
                SharedData.Release();
            }
            SharedData = aSource.SharedData;
            Init();
        }

        /// <summary>
        /// Supplies the adapter the base class asks for; ConnectiveAdapter receives this object.
        /// </summary>
        protected override IAdapter DoCreateAdapter()
        {
            return new ConnectiveAdapter(this);
        }

        /// <summary>
        /// NetIndex_Flat
        /// </summary>
        public int NetIndex_Flat
        {
            // The getter reports -1 when no extra-fields block exists, which is the same value
            // Init writes.
            get => fExtraFields is not null ? fExtraFields.Value.NetIndex_Flat : -1;
            set
            {
                // Writing -1 while nothing is allocated changes nothing that the getter can
                // observe, so the write is skipped. Any other value allocates the block, and after
                // that -1 is stored explicitly because the block is never dropped.
                if (value == -1 && fExtraFields == null)
                {
                    return;
                }
                AllocExtraFields();
                fExtraFields.Value.NetIndex_Flat = value;
            }
        }
        /// <summary>
        /// NetIndex_Sheet
        /// </summary>
        public int NetIndex_Sheet
        {
            // Uses the same lazy extra-fields pattern as NetIndex_Flat, with -1 as the unallocated
            // default.
            get => fExtraFields is not null ? fExtraFields.Value.NetIndex_Sheet : -1;
            set
            {
                if (value == -1 && fExtraFields == null)
                {
                    return;
                }
                AllocExtraFields();
                fExtraFields.Value.NetIndex_Sheet = value;
            }
        }
        /// <summary>
        /// NetIndex_SubNet
        /// </summary>
        public int NetIndex_SubNet
        {
            // Uses the same lazy extra-fields pattern as NetIndex_Flat, with -1 as the unallocated
            // default.
            get => fExtraFields is not null ? fExtraFields.Value.NetIndex_SubNet : -1;
            set
            {
                if (value == -1 && fExtraFields == null)
                {
                    return;
                }
                AllocExtraFields();
                fExtraFields.Value.NetIndex_SubNet = value;
            }
        }
        /// <summary>
        /// SheetIndex_Logical
        /// </summary>
        public int SheetIndex_Logical
        {
            // Uses the same lazy extra-fields pattern as NetIndex_Flat, with -1 as the unallocated
            // default.
            get => fExtraFields is not null ? fExtraFields.Value.SheetIndex_Logical : -1;
            set
            {
                if (value == -1 && fExtraFields == null)
                {
                    return;
                }
                AllocExtraFields();
                fExtraFields.Value.SheetIndex_Logical = value;
            }
        }
        /// <summary>
        /// SheetIndex_Physical
        /// </summary>
        public int SheetIndex_Physical
        {
            // Uses the same lazy extra-fields pattern as NetIndex_Flat, with -1 as the unallocated
            // default.
            get => fExtraFields is not null ? fExtraFields.Value.SheetIndex_Physical : -1;
            set
            {
                if (value == -1 && fExtraFields == null)
                {
                    return;
                }
                AllocExtraFields();
                fExtraFields.Value.SheetIndex_Physical = value;
            }
        }

        /// <summary>
        /// Reads come from the shared block, so objects sharing a block report the same location.
        /// </summary>
        public rt_basic.TLocation Location
        {
            get => SharedData.Location;
            set
            {
                // Writing an equal value returns before UniqueSharedData, so an unchanged write
                // never splits a shared block.
                if (Location.Equals(value))
                {
                    return;
                }
                // Copy-on-write: the object gets its own block before writing, so the other
                // sharers keep the old location.
                UniqueSharedData();
                SharedData.Location = value;
            }
        }

        /// <summary>
        /// Follows the same equality check and copy-on-write pattern as Location.
        /// </summary>
        public bool WasSelected
        {
            get => SharedData.WasSelected;
            set
            {
                if (value == WasSelected)
                {
                    return;
                }
                UniqueSharedData();
                SharedData.WasSelected = value;
            }
        }

        /// <summary>
        /// Follows the same equality check and copy-on-write pattern as Location.
        /// </summary>
        public bool IsInferredObject
        {
            get => SharedData.IsInferredObject;
            set
            {
                if (value == IsInferredObject)
                {
                    return;
                }
                UniqueSharedData();
                SharedData.IsInferredObject = value;
            }
        }

        /// <summary>
        /// Follows the same equality check and copy-on-write pattern as Location.
        /// </summary>
        public bool ValidForNavigation
        {
            get => SharedData.ValidForNavigation;
            set
            {
                if (value == ValidForNavigation)
                {
                    return;
                }
                UniqueSharedData();
                SharedData.ValidForNavigation = value;
            }
        }

        /// <summary>
        /// Serves as the ordering callback for parameter lists. Both arguments are cast to
        /// Parameter and compared by Name. If either argument is null the result is 0, so it ranks
        /// as equal to everything.
        /// </summary>
        public static int CompareParameterNames(object parameter1, object parameter2)
        {
            if (parameter1 != null && parameter2 != null)
            {
                return AlphaNumericDelphiLikeComparator.Compare(((Parameter)parameter1).Name, ((Parameter)parameter2).Name);
            }
            return 0;
        }
        /// <summary>
        /// Parameters
        /// </summary>
        public ParametersList Parameters => fParameters ??= new ParametersList(OwnerDocument, CompareParameterNames, DXP.Types.TDuplicates.dupAccept, 0, 10);

        public bool Used { get; set; }

        /// <summary>
        /// Assign copies Used but not Highlighted.
        /// </summary>
        public bool Highlighted { get; set; }

        private ParametersList fParameters;
        private ExtraFields fExtraFields;

        /// <summary>
        /// aObject must be a Connective, because it is cast without a check. Shared data is adopted
        /// by reference, using the same AddRef-before-Release order as the sharing constructor.
        /// Parameters are deep-copied. Extra fields are copied only when the source has them;
        /// otherwise this object keeps whatever extra fields it already had.
        /// </summary>
        public override void Assign(AbstractObject aObject)
        {
            base.Assign(aObject);

            // When both objects already use the same block, the reference counts stay untouched.
            if (SharedData != ((Connective)aObject).SharedData)
            {
                if (((Connective)aObject).SharedData != null)
                {
                    ((Connective)aObject).SharedData.AddRef();
                }
                if (SharedData != null)
                {
                    SharedData.Release();
                }
                SharedData = ((Connective)aObject).SharedData;
            }

            Connective source = (Connective)aObject;

            Used = source.Used;

            ReplicateParameterListFrom(source);

            if (source.fExtraFields != null)
            {
                AllocExtraFields();

                fExtraFields.Value.Assign(source.fExtraFields.Value);
            }
        }

        protected override AbstractObject CreateThis(Connective aDocument)
        {
            return new Connective(aDocument);
        }

        /// <summary>
        /// Deep-copies the source's parameters. When the source never created a list, this object's
        /// list reference is dropped rather than cleared. Otherwise the list is emptied and
        /// refilled.
        /// </summary>
        public void ReplicateParameterListFrom(Connective original)
        {
            if (original.fParameters is null)
            {
                fParameters = null;
                return;
            }
            Parameters.Clear();
            for (int i = 0, iLength = original.Parameters.Count; i < iLength; i++)
            {
                Parameter sourceParameter = (Parameter)original.Parameters[i];
                // CreateThis is called on the source parameter, so each copy is made by that
                // parameter's own factory.
                Parameter parameter = (Parameter)sourceParameter.CreateThis(OwnerDocument);
                Parameters.Add(parameter);
                parameter.Assign(sourceParameter);
                // The owner is set after Assign, so each copy belongs to this object whatever
                // Assign carried over.
                parameter.OriginalOwner = this;
                // A source value of exactly "*" marks the copy as EmptyValue. For example, a
                // parameter whose Value is "*" is copied with EmptyValue true.
                if (string.Equals(sourceParameter.Value, "*"))
                {
                    parameter.EmptyValue = true;
                }
            }
        }

        /// <summary>
        /// Only this class replaces the block reference. Every replacement keeps the AddRef and
        /// Release calls balanced.
        /// </summary>
        protected ConnectiveSharedData SharedData { get; private set; }

        /// <summary>
        /// The setter stores a Replicate of the given entity, so the caller's instance is not
        /// stored; null clears the entity.
        /// </summary>
        public WS_Interfaces.IWSM_PcbEntity PCBEntity
        {
            get => FPCBEntity;
            set => FPCBEntity = value?.Replicate();
        }

        /// <summary>
        /// Reference equality skips no-op writes. Otherwise copy-on-write applies, without the
        /// AddRef and Release calls that FSCHEntity makes.
        /// </summary>
        protected WS_Interfaces.IWSM_PcbEntity FPCBEntity
        {
            get => SharedData.PCBEntity;
            set
            {
                if (value == FPCBEntity)
                {
                    return;
                }
                UniqueSharedData();
                SharedData.PCBEntity = value;
            }
        }

        /// <summary>
        /// Like PCBEntity, the setter stores a replica made with ReplicateThis, and null clears the
        /// entity.
        /// </summary>
        public SCHEntity SCHEntity
        {
            get => FSCHEntity;
            set => FSCHEntity = value?.ReplicateThis();
        }

        /// <summary>
        /// Unlike the PCB entity, the schematic entity is reference counted. The old entity is
        /// released, the block is made unique, and the new entity gains a reference before it is
        /// stored.
        /// </summary>
        protected SCHEntity FSCHEntity
        {
            get => SharedData.SCHEntity;
            set
            {
                if (value == FSCHEntity)
                {
                    return;
                }
                FSCHEntity?.Release();
                UniqueSharedData();
                value?.AddRef();
                SharedData.SCHEntity = value;
            }
        }

        /// <summary>
        /// Stores the new wrapper directly through FPCBEntity, so it is not replicated the way the
        /// public setter would replicate it.
        /// </summary>
        public virtual void CreatePCBEntity(RT_PCB.IPCB_Primitive aPcbObject)
        {
            FPCBEntity = new PCBEntity(aPcbObject);
        }

        /// <summary>
        /// Stores the new wrapper directly through FSCHEntity, which takes a reference on it.
        /// </summary>
        public virtual void CreateSCHEntity(ISch_BasicContainer aSchObject, bool elaborated = true)
        {
            FSCHEntity = new SCHEntity(aSchObject, elaborated);
        }

        /// <summary>
        /// Returns an empty string when no PCB entity is attached.
        /// </summary>
        public virtual string PcbHandle()
        {
            return PCBEntity?.GetHandle() ?? string.Empty;
        }

        /// <summary>
        /// Returns an empty string when no schematic entity is attached.
        /// </summary>
        public virtual string SchHandle()
        {
            return SCHEntity?.Handle ?? string.Empty;
        }

        /// <summary>
        /// Uses reference-equality skip and copy-on-write like FPCBEntity.
        /// </summary>
        protected VHDLEntity FVHDLEntity
        {
            get => SharedData.VHDLEntity;
            set
            {
                if (value == FVHDLEntity)
                {
                    return;
                }
                UniqueSharedData();
                SharedData.VHDLEntity = value;
            }
        }

        public VHDLEntity VHDLEntity
        {
            get => FVHDLEntity;
            // Any existing entity is first cleared on this object's own copy of the block. The
            // replica bound to OwnerDocument, or null, is stored afterwards.
            set
            {
                if (FVHDLEntity != null)
                {
                    UniqueSharedData();
                    FVHDLEntity = null;
                }
                FVHDLEntity = value?.Replicate(OwnerDocument);
            }
        }

        /// <summary>
        /// -9999 in either coordinate is the "no location" value set by InitFields, and it yields
        /// "Unknown". Otherwise a schematic owner is tried first, then a PCB owner, and each
        /// formats the coordinates in that document's display unit. Without either, the raw
        /// integers are joined, giving "100,200" for X=100, Y=200.
        /// </summary>
        public string GetLocationString()
        {
            string result = "Unknown";
            if (Location.X != -9999 &&
                Location.Y != -9999)
            {
                if (OwnerDocument is not null && OwnerDocument.SCHEntity != null)
                {
                    var displayUnit = ((DocumentSCHEntity)OwnerDocument.SCHEntity).DisplayUnit;
                    result = Melnotro.WorkspaceManager.Core.RtSchUtils.CoordUnitToString(Location.X, displayUnit) + "," + Melnotro.WorkspaceManager.Core.RtSchUtils.CoordUnitToString(Location.Y, displayUnit);
                }
                else if (OwnerDocument is not null && OwnerDocument.PCBEntity is not null)
                {
                    var displayUnit = ((DocumentPCBEntity)OwnerDocument.PCBEntity).DisplayUnit;
                    result = EDP.RtPcbUtils.CoordUnitToString(Location.X, displayUnit) + "," + EDP.RtPcbUtils.CoordUnitToString(Location.Y, displayUnit);
                }
                else
                {
                    // just export int values
                    result = Location.X + "," + Location.Y;
                }
            }
            // This check runs even for the "no location" value. For a text document it replaces
            // any earlier result, so Y=12, X=4 gives "Line:12 Offset:4".
            if (OwnerDocument is not null &&
                 BasicUtils.IsDocumentOfClass(((SourceDocument)OwnerDocument).FullPath, "TextDocument"))
            {
                // for text document errors and warnings the line number and offset are shown
                result = "Line:" + Location.Y + " Offset:" + Location.X;
            }
            return result;
        }
        /// <summary>
        /// GetState_TreeDescriptorString
        /// </summary>
        public override string GetState_TreeDescriptorString()
        {
            return GetState_ObjectKindString();
        }

        public override string GetState_ShortDescriptorString()
        {
            return GetState_TreeDescriptorString();
        }

        public override string GetState_ObjectKindString()
        {
            // Indexes the table by the numeric value of ObjectKind, so the table needs an entry
            // for every kind in use.
            return WMBasicTypes.StringsForObjects[(int)ObjectKind];
        }

        public virtual string GetState_RuleScope()
        {
            return "All";
        }

        public override string GetState_ObjectKindStringForCrossProbe()
        {
            return GetState_ObjectKindString();
        }

        /// <summary>
        /// Empty by default.
        /// </summary>
        public override string GetState_PrimaryCrossProbeString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Empty by default, which makes GetState_FullCrossProbeString leave out the SecondaryId
        /// part.
        /// </summary>
        public override string GetState_SecondaryCrossProbeString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Indexes the image table by ObjectKind, in the same way as GetState_ObjectKindString.
        /// </summary>
        public override int ImageIndex()
        {
            return WMBasicTypes.ImageIndicesForObjects[(int)ObjectKind];
        }

        public override string GetState_OwnerDocumentName()
        {
            if (OwnerDocument is not null)
            {
                return ((SourceDocument)OwnerDocument).FileName;
            }
            return string.Empty;
        }

        public override string GetState_OwnerDocumentFullPath()
        {
            if (OwnerDocument is not null)
            {
                return ((SourceDocument)OwnerDocument).FullPath;
            }
            return string.Empty;
        }

        /// <summary>
        /// The null-conditional call makes cross-probing do nothing when there is no owner
        /// document.
        /// </summary>
        public override void DoCrossProbe()
        {
            ((SourceDocument)OwnerDocument)?.DoCrossProbeForObject(this);
        }

        /// <summary>
        /// Returns null by default. TryToSave then falls back to the abstract object id.
        /// </summary>
        public virtual IServerDocument ServerDocument()
        {
            return null;
        }

        /// <summary>
        /// Joins the kind and primary id, and adds the secondary id only when it is non-empty. Kind
        /// K, primary P and secondary S give "ObjectKind=K|PrimaryId=P|SecondaryId=S"; with an
        /// empty secondary id the result stops after "PrimaryId=P".
        /// </summary>
        public string GetState_FullCrossProbeString()
        {
            string result = "ObjectKind=" + GetState_ObjectKindStringForCrossProbe() + "|PrimaryId=" + GetState_PrimaryCrossProbeString();

            string secondaryId = GetState_SecondaryCrossProbeString();
            if (!string.IsNullOrEmpty(secondaryId))
            {
                result += "|SecondaryId=" + secondaryId;
            }

            return result;
        }

        /// <summary>
        /// Returns an empty string both when there is no owner and when the owner's DocumentID is
        /// null.
        /// </summary>
        public string GetState_OwnerDocumentID()
        {
            if (OwnerDocument is not null)
            {
                return ((SourceDocument)OwnerDocument).DocumentID ?? string.Empty;
            }
            return string.Empty;
        }

        public virtual bool IsValidForComparision()
        {
            return true;
        }

        /// <summary>
        /// By default there are no members: the count is 0, and the member lookups below return
        /// null.
        /// </summary>
        public virtual int MemberCount()
        {
            return 0;
        }

        public virtual Connective GetMemberObject(int index)
        {
            return null;
        }

        public virtual ConnectiveList GetMemberList()
        {
            return null;
        }

        /// <summary>
        /// Returns 0 when there is no owner document.
        /// </summary>
        public virtual int CurrentSheetInstanceNumber()
        {
            if (OwnerDocument is not null)
            {
                return ((SourceDocument)OwnerDocument).CurrentInstanceNumber;
            }
            else
            {
                return 0;
            }
        }

        public virtual void SetState_Used()
        {
            Used = true;
        }

        public virtual void SetState_NotUsed()
        {
            Used = false;
        }

        public virtual void InvalidateForNavigation()
        {
            ValidForNavigation = false;
        }

        /// <summary>
        /// Returns the first parameter, in list order, whose name and configuration both match by
        /// StringUtils.SameText. The fParameters check stops a lookup from creating an empty list.
        /// </summary>
        public Parameter FindParameterByNameAndConfiguration(string aParameterName, string aConfigurationName)
        {
            if (fParameters is null)
            {
                return null;
            }
            for (int i = 0, iLength = Parameters.Count; i < iLength; i++)
            {
                Parameter parameter = (Parameter)Parameters[i];
                if (parameter != null)
                {
                    if (StringUtils.SameText(aParameterName, parameter.Name) &&
                        StringUtils.SameText(aConfigurationName, parameter.ConfigurationName))
                    {
                        return parameter;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches on name only, so it can return a parameter for any configuration: the first one
        /// found in list order.
        /// </summary>
        public Parameter GetParameterByName(string parameterName)
        {
            if (fParameters is null)
            {
                return null;
            }
            for (int i = 0, iLength = Parameters.Count; i < iLength; i++)
            {
                Parameter parameter = (Parameter)Parameters[i];

                if (parameter != null && StringUtils.SameText(parameter.Name, parameterName))
                {
                    return parameter;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns false when the parameter is missing. Otherwise the result is true only when the
        /// value matches "True" by SameText.
        /// </summary>
        public bool GetBooleanParameterValue(string parameterName)
        {
            Parameter parameter = GetParameterByName(parameterName);
            return parameter is not null && StringUtils.SameText(parameter.Value, "True");
        }

        /// <summary>
        /// Returns an empty string for a missing parameter or a null Value.
        /// </summary>
        public string GetStringParameterValue(string parameterName)
        {
            var parameter = GetParameterByName(parameterName);
            return parameter?.Value ?? string.Empty;
        }
        /// <summary>
        /// CreateReplicateParameterList
        /// </summary>
        public ConnectiveList CreateReplicateParameterList()
        {
            ConnectiveList newParameters = new ConnectiveList(OwnerDocument, CompareParameterNames, DXP.Types.TDuplicates.dupAccept, 10, 50);
            Parameters.ForEach(obj => newParameters.Add(((Parameter)obj).Replicate()));
            return newParameters;
        }

        /// <summary>
        /// Existing parameters are released through FreeAll before the given list's contents are
        /// imported.
        /// </summary>
        public void ReplaceParameterList(ConnectiveList paramaterList)
        {
            Parameters.FreeAll();
            Parameters.ImportContentsFromAnotherList(paramaterList);
        }

        /// <summary>
        /// Adds a blank parameter. Unlike the other overloads, it does not set OriginalOwner.
        /// </summary>
        public Parameter AddParameter()
        {
            var parameter = new Parameter(OwnerDocument);
            Parameters.Add(parameter);
            return parameter;
        }

        /// <summary>
        /// Copies the scalar fields through the main overload, so a source value of "*" is stored
        /// as empty. Entities, location and the virtual flag are then copied through the new
        /// parameter's setters.
        /// </summary>
        public Parameter AddParameter(Parameter sourceParameter)
        {
            var parameter = AddParameter(
                sourceParameter.Name,
                sourceParameter.ConfigurationName,
                sourceParameter.Value,
                sourceParameter.RawText,
                sourceParameter.UniqueId,
                sourceParameter.Description,
                sourceParameter.Kind,
                sourceParameter.AllowLibrarySynchronize,
                sourceParameter.AllowDatabaseSynchronize,
                sourceParameter.Autoposition,
                sourceParameter.IsVisible);
            parameter.VirtualParameter = sourceParameter.VirtualParameter;
            parameter.SCHEntity = sourceParameter.SCHEntity;
            parameter.PCBEntity = sourceParameter.PCBEntity;
            parameter.Location = sourceParameter.Location;
            return parameter;
        }

        public Parameter AddParameter(ISch_Parameter sourceParameter)
        {
            string parameterConfigurationName;
            string parameterName;
            // The schematic name is split into a parameter name and a configuration name before
            // the parameter is stored.
            BasicUtils.TrySplitParameterNameAndConfig(sourceParameter.GetState_Name(), out parameterName, out parameterConfigurationName);
            // The value is the schematic's simple calculated string and the raw text is its
            // unevaluated text. Visibility is the inverse of the schematic hidden flag.
            var parameter = AddParameter(
                parameterName,
                parameterConfigurationName,
                sourceParameter.GetState_SimpleCalculatedString(),
                sourceParameter.GetState_Text(),
                sourceParameter.GetState_UniqueId(),
                sourceParameter.GetState_DisplayString(),
                (RT_Workspace.TParameterKind)sourceParameter.GetState_ParamType(),
                sourceParameter.GetState_AllowLibrarySynchronize(),
                sourceParameter.GetState_AllowDatabaseSynchronize(),
                sourceParameter.GetState_Autoposition(),
                !sourceParameter.GetState_IsHidden());
            parameter.CreateSCHEntity(sourceParameter);
            parameter.WasSelected = sourceParameter.GetState_Selection();
            parameter.OriginalOwner = this;
            return parameter;
        }

        /// <summary>
        /// Central overload that the other AddParameter variants and AddOrSetParameter reach. The
        /// parameter enters the list before Kind and Value are set. isVisible defaults to false.
        /// </summary>
        public Parameter AddParameter(
            string name,
            string configurationName,
            string value,
            string rawText,
            string uniqueId,
            string description,
            TParameterKind kind,
            bool allowLibrarySynchronize = true,
            bool allowDatabaseSynchronize = true,
            bool autoposition = true,
            bool isVisible = false)
        {
            var parameter = new Parameter(OwnerDocument);
            parameter.Name = name;
            parameter.ConfigurationName = configurationName;

            Parameters.Add(parameter);

            parameter.Kind = kind;

            // The placeholder "*" is stored as an empty value, so AddParameter("X", "*") creates X
            // with Value "".
            if (!string.Equals(value, "*"))
            {
                parameter.Value = value;
            }
            else
            {
                parameter.Value = string.Empty;
            }

            parameter.RawText = rawText;
            parameter.UniqueId = uniqueId;
            parameter.Description = description;

            parameter.AllowLibrarySynchronize = allowLibrarySynchronize;
            parameter.AllowDatabaseSynchronize = allowDatabaseSynchronize;
            parameter.Autoposition = autoposition;
            parameter.IsVisible = isVisible;

            // Each parameter created here is owned by this object, and ReplicateParameterListFrom
            // keeps the same rule.
            parameter.OriginalOwner = this;

            return parameter;
        }

        /// <summary>
        /// Configuration, raw text, unique id and description are left empty.
        /// </summary>
        public Parameter AddParameter(string name, string value, TParameterKind kind)
        {
            return AddParameter(name, string.Empty, value, string.Empty, string.Empty, string.Empty, kind);
        }

        /// <summary>
        /// Looks up by name only. An existing parameter keeps its kind and configuration, and only
        /// its Value is overwritten. The "*" conversion happens only on the add path.
        /// </summary>
        public Parameter AddOrSetParameter(string name, string value, TParameterKind kind)
        {
            var parameter = GetParameterByName(name);
            if (parameter is null)
            {
                parameter = AddParameter(name, string.Empty, value, string.Empty, string.Empty, string.Empty, kind);
            }
            else
            {
                parameter.Value = value;
            }
            return parameter;
        }

        public Parameter AddParameter(string name, string value)
        {
            return AddParameter(name, value, TParameterKind.eParameterKind_String);
        }

        public Parameter AddParameter(string name, string value, string rawText)
        {
            return AddParameter(name, string.Empty, value, rawText, string.Empty, string.Empty, TParameterKind.eParameterKind_String);
        }

        /// <summary>
        /// Stores the integer as text with integer kind, so 5 becomes "5".
        /// </summary>
        public Parameter AddParameter(string name, int value)
        {
            return AddParameter(name, value.ToString(), TParameterKind.eParameterKind_Integer);
        }

        /// <summary>
        /// Compares every pair of slots. An earlier entry is nulled when a later entry has the same
        /// name, value and configuration by SameText and the same kind, so the last copy of each
        /// group survives. For example, [A=1, B, A=1] becomes [B, A=1] after Pack.
        /// </summary>
        public void RemoveDuplicateParameters()
        {
            if (fParameters is null)
            {
                return;
            }

            bool changed = false;
            // The bounds are computed once. With zero or one parameter the outer loop does not
            // run.
            for (int firstIndex = 0, lastIndex = (Parameters.Count - 2); firstIndex <= lastIndex; firstIndex++)
            {
                Parameter firstParameter = (Parameter)Parameters[firstIndex];
                for (int compareIndex = (firstIndex + 1), compareLastIndex = Parameters.Count; compareIndex < compareLastIndex; compareIndex++)
                {
                    Parameter parameterToCompare = (Parameter)Parameters[compareIndex];

                    if (firstParameter is not null &&
                        parameterToCompare is not null &&
                        StringUtils.SameText(firstParameter.Name, parameterToCompare.Name) &&
                        StringUtils.SameText(firstParameter.Value, parameterToCompare.Value) &&
                        StringUtils.SameText(firstParameter.ConfigurationName, parameterToCompare.ConfigurationName) &&
                        (firstParameter.Kind == parameterToCompare.Kind))
                    {
                        Parameters[firstIndex] = null;
                        // Clearing the local makes the remaining inner comparisons for this slot
                        // fail, so it is not nulled again.
                        firstParameter = null;
                        changed = true;
                    }
                }
            }

            if (changed)
            {
                // Pack runs only when something was nulled, and it closes the gaps left by the
                // null slots.
                Parameters.Pack();
            }
        }

        /// <summary>
        /// Reports conflicts between parameters that share a name and configuration, then removes
        /// the earlier copies. Violations are filed under the document itself when this object is a
        /// SourceDocument, and under OwnerDocument otherwise.
        /// </summary>
        public void RemoveRedundantParameters(bool freeRemovedObjects)
        {
            if (fParameters is null)
            {
                return;
            }

            Connective violationOwner;
            if (this is SourceDocument)
            {
                violationOwner = this;
            }
            else
            {
                violationOwner = OwnerDocument;
            }

            bool changed = false;

            Dictionary<string, List<int>> namesAndConfigurationsDictionary = new Dictionary<string, List<int>>();
            int parameterCount = fParameters.Count;
            for (int i = 0; i < parameterCount; i++)
            {
                var parameter = (Parameter)fParameters[i];
                // Name and configuration are joined with a control character, so name "ab" with
                // configuration "c" forms a different key from name "a" with configuration "bc".
                // The dictionary's default comparer makes this grouping case-sensitive.
                string nameAndConfiguration = parameter.Name + "\x0001" + parameter.ConfigurationName;
                List<int> valueOfKey;
                if (!namesAndConfigurationsDictionary.TryGetValue(nameAndConfiguration, out valueOfKey))
                {
                    valueOfKey = new List<int>();
                    namesAndConfigurationsDictionary.Add(nameAndConfiguration, valueOfKey);
                }

                valueOfKey.Add(i);
            }


            // Only indices within one group are compared, in list order.
            foreach (KeyValuePair<string, List<int>> kvp in namesAndConfigurationsDictionary)
            {
                List<int> indexArray = kvp.Value;
                //first loop for first Parameter
                for (int indexFirst = 0, lastIndex = (indexArray.Count - 2); indexFirst <= lastIndex; indexFirst++)
                {
                    Parameter firstParameter = (Parameter)fParameters[indexArray[indexFirst]];
                    bool nameOfFirstParameterIsRule = StringUtils.SameText(firstParameter.Name, "Rule");
                    //secound loop for second Parameter
                    for (int indexSecond = (indexFirst + 1), compareLastIndex = indexArray.Count; indexSecond < compareLastIndex; indexSecond++)
                    {
                        Parameter secondParameter = (Parameter)fParameters[indexArray[indexSecond]];
                        bool valueAreEqual = StringUtils.SameText(firstParameter.Value, secondParameter.Value);

                        // A kind mismatch raises the type violation. A value mismatch is reported
                        // only when the kinds agree.
                        if (firstParameter.Kind != secondParameter.Kind) //Compare Types
                        {
                            CreateViolations.CreateViolation_SameParameterWithDifferentTypes(violationOwner, this, firstParameter, secondParameter);
                        }
                        else if (!valueAreEqual)//compare Values
                        {
                            CreateViolations.CreateViolation_SameParameterWithDifferentValues(violationOwner, this, firstParameter, secondParameter);
                        }

                        // The earlier entry is nulled after its first comparison, unless it is
                        // named "Rule" and its value differs. In that case it stays and is
                        // compared with later entries. [X=1, X=2] raises a value violation and
                        // keeps X=2, while [Rule=a, Rule=b] raises one and keeps both.
                        if (!nameOfFirstParameterIsRule || valueAreEqual) //do not delete a differing parameter with the name Rule
                        {
                            fParameters[indexArray[indexFirst]] = null;
                            changed = true;
                            break; // break out of inner loop, since the outer element is fully removed now.
                        }
                    }
                }
            }

            namesAndConfigurationsDictionary = null;

            if (changed)
            {
                Parameters.Pack();
            }
        }

        public void RemoveParameter(Parameter aParameter)
        {
            Parameters.Remove(aParameter);
        }

        /// <summary>
        /// A formula is a non-empty string starting with '='. "=Voltage" qualifies, but "" and null
        /// do not.
        /// </summary>
        public bool IsFormulaString(string aFormula)
        {
            return !string.IsNullOrEmpty(aFormula) && aFormula[0] == '=';
        }

        /// <summary>
        /// Removes only the leading '=', so "=Voltage" becomes "Voltage". Non-formulas are returned
        /// unchanged.
        /// </summary>
        public string StripFormulaString(string aFormula)
        {
            if (IsFormulaString(aFormula))
            {
                return aFormula.Substring(1, aFormula.Length - 1);
            }
            return aFormula;
        }

        /// <summary>
        /// When RawText is not a formula, the stored Value is returned. Otherwise
        /// CalculatingFormula marks the parameter while the formula runs. A re-entrant request for
        /// the same parameter, such as a formula that refers to itself through CalcFunction, then
        /// returns "#Circular Reference?" instead of recursing.
        /// </summary>
        public string CalculateParameterValue(Parameter aParameter)
        {
            string formula, result;
            if (!aParameter.CalculatingFormula)
            {
                formula = aParameter.RawText;
                if (!IsFormulaString(formula))
                {
                    return aParameter.Value;
                }

                aParameter.CalculatingFormula = true;
                try
                {
                    result = CalculateFormula(formula);
                }
                finally
                {
                    // The flag is cleared in finally, so an exception during evaluation does not
                    // leave the parameter permanently reported as circular.
                    aParameter.CalculatingFormula = false;
                }
            }
            else
            {
                return "#Circular Reference?";
            }

            return result;
        }

        public string CalculateFormula(string aFormula)
        {
            // Passes this object as the evaluation context, together with whether an owner
            // document exists.
            return DelphiServiceConcentrator.Instance.DelphiFunctions().CalculateFormula(aFormula, this, OwnerDocument is not null);
        }

        /// <summary>
        /// Resolves a name in a fixed order. Own parameters come first, and their formulas are
        /// evaluated. Next come the owner sheet's parameters, as raw values. Then the first parent
        /// sheet symbol of each sheet is searched, climbing sheet by sheet. Last come the project's
        /// parameters. Each search returns its first name match. When nothing matches, the name
        /// itself is returned, so "VCC" yields "VCC".
        /// </summary>
        public string CalcFunction(string funcName)
        {
            for (int i = 0, iLength = Parameters.Count; i < iLength; i++)
            {
                Parameter parameter = (Parameter)Parameters[i];
                if (StringUtils.SameText(parameter.Name, funcName))
                {
                    return CalculateParameterValue(parameter);
                }
            }

            var sheet = (SourceDocument)OwnerDocument;
            if (sheet is not null)
            {
                for (int i = 0, iLength = sheet.Parameters.Count; i < iLength; i++)
                {
                    Parameter parameter = (Parameter)sheet.Parameters[i];
                    if (StringUtils.SameText(parameter.Name, funcName))
                    {
                        return parameter.Value;
                    }
                }
            }
            while (sheet is not null)
            {
                // Only the first parent sheet symbol is searched at each level.
                if (sheet.ParentSheetSymbols.Count > 0)
                {
                    SheetSymbol sheetSymbol = (SheetSymbol)sheet.ParentSheetSymbols[0];
                    for (int i = 0, iLength = sheetSymbol.Parameters.Count; i < iLength; i++)
                    {
                        Parameter parameter = (Parameter)sheetSymbol.Parameters[i];
                        if (StringUtils.SameText(parameter.Name, funcName))
                        {
                            if (sheetSymbol.IsFormulaString(parameter.RawText))
                            {
                                return sheetSymbol.CalculateParameterValue(parameter);
                            }
                            else
                            {
                                return parameter.Value;
                            }
                        }
                    }
                    // Climbs to the sheet that owns the symbol. The loop ends when a sheet has no
                    // parent symbols or a symbol has no owner document.
                    sheet = (SourceDocument)sheetSymbol.OwnerDocument;
                }
                else
                {
                    sheet = null;
                }
            }

            // The sheet variable was moved by the climb, so it is reset before the project lookup.
            sheet = (SourceDocument)OwnerDocument;
            if ((sheet is not null) &&
                (sheet.Project is not null))
            {
                var project = (Project)sheet.Project;
                for (int i = 0, iLength = project.Parameters.Count; i < iLength; i++)
                {
                    Parameter parameter = (Parameter)project.Parameters[i];
                    if (StringUtils.SameText(parameter.Name, funcName))
                    {
                        return parameter.Value;
                    }
                }
            }
            return funcName;
        }

        /// <summary>
        /// Follows the lazy extra-fields pattern, with null as the unallocated default.
        /// </summary>
        private ParameterChanges FParameterChanges
        {
            get => fExtraFields is not null ? fExtraFields.Value.ParameterChanges : null;
            set
            {
                if (value == null && fExtraFields == null)
                {
                    return;
                }
                AllocExtraFields();

                fExtraFields.Value.ParameterChanges = value;
            }
        }

        public ParameterChanges ParameterChanges
        {
            // The first read creates the change tracker, and with it the extra-fields block.
            get => FParameterChanges ?? (FParameterChanges = new ParameterChanges(this));
        }

        public bool NeedsToSaveRecovery { get; set; }

        public DateTime LastSaveTime { get; private set; }

        public bool IsPartOfReuseBlock
        {
            get => SharedData.IsPartOfReuseBlock;
            set
            {
                if (SharedData.IsPartOfReuseBlock == value)
                {
                    return;
                }
                UniqueSharedData();
                SharedData.IsPartOfReuseBlock = value;
            }
        }

        public virtual string ContextMenuName()
        {
            return BasicUtils.TheWorkspace?.ContextMenuName() ?? string.Empty;
        }


        /// <summary>
        /// Acts only while the recovery flag is set. The flag stays set only when SaveRecovery
        /// fails and the server document's path maps to a generic or schematic document. Any other
        /// outcome, including a failed save for other kinds, clears it and stamps LastSaveTime.
        /// </summary>
        protected void TryToSave()
        {
            if (NeedsToSaveRecovery)
            {
                TWorkspaceObjectId s_id = TWorkspaceObjectId.eIdAbstractObject;
                if (ServerDocument() is not null)
                {
                    s_id = BasicUtils.GetObjectIdFromFullPath(ServerDocument().GetFileName());
                }
                RT_Workspace.IDocument documentInterface;
                BasicUtils.ObjectSupports(this, out documentInterface);
                NeedsToSaveRecovery = !DMObjectHelper.SaveRecovery(documentInterface) && ((s_id == TWorkspaceObjectId.eIdDocumentGeneric) || (s_id == TWorkspaceObjectId.eIdDocumentSCH));

                if (!NeedsToSaveRecovery)
                {
                    LastSaveTime = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// AllocExtraFields
        /// </summary>
        private void AllocExtraFields()
        {
            if (fExtraFields == null)
            {
                fExtraFields = new ExtraFields();
            }
        }

        /// <summary>
        /// Copy-on-write. With no block or a reference count below 2, this object is the sole owner
        /// and writes in place. Otherwise it gets a fresh copy and drops its reference on the old
        /// block. For two replicas sharing a block with count 2, a write leaves each holding its
        /// own block with count 1.
        /// </summary>
        protected void UniqueSharedData()
        {
            if (SharedData is null || SharedData.RefCount < 2)
            {
                return;
            }
            var oldSharedData = SharedData;
            SharedData = CreateSharedData();
            SharedData.AddRef();
            SharedData.AssignFrom(oldSharedData);
            oldSharedData.Release();
        }

        /// <summary>
        /// Called only when the first constructor creates a new block. Location is written straight
        /// into the block. The other three values go through their setters, which do not copy
        /// because the fresh block has a single reference.
        /// </summary>
        protected virtual void InitFields()
        {
            SharedData.Location.X = -9999;
            SharedData.Location.Y = -9999;
            WasSelected = false;
            IsInferredObject = false;
            ValidForNavigation = true;
        }

        /// <summary>
        /// The MemoryLocation row shows the runtime identity hash, cast through uint and written as
        /// 16 hex digits. The Location row is skipped for the -9999 no-location value. Reading
        /// Parameters creates the list if it was absent.
        /// </summary>
        public override void Export_ToListView(ITree listView)
        {
            BasicUtils.AddListViewParameter(listView, "Owner Document", GetState_OwnerDocumentName());
            BasicUtils.AddListViewParameter(listView, "Object-Kind", GetState_ObjectKindString());
            BasicUtils.AddListViewParameter(listView, "MemoryLocation", ((ulong)(uint)System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this)).ToString("X16"));

            if (Location.X != -9999 &&
                Location.Y != -9999)
            {
                BasicUtils.AddListViewParameter(listView, "Location", GetLocationString());
            }

            if (Parameters is not null)
            {
                Export_ToListView_Parameters(listView);
            }
        }

        /// <summary>
        /// Adds one row per non-null parameter. The row is labelled "Parameter=Name" with value "
        /// Configuration=C Value=V UniqueId=U", and the configuration part is left out when empty.
        /// </summary>
        public void Export_ToListView_Parameters(ITree listView)
        {
            if (Parameters is null)
            {
                return;
            }
            for (int i = 0, iLength = Parameters.Count; i < iLength; i++)
            {
                Parameter parameter = (Parameter)Parameters[i];
                if (parameter is not null)
                {
                    string value = string.Empty;
                    if (!string.IsNullOrEmpty(parameter.ConfigurationName))
                    {
                        value = value + " Configuration=" + parameter.ConfigurationName;
                    }
                    value = value + " Value=" + parameter.Value;
                    value = value + " UniqueId=" + parameter.UniqueId;
                    BasicUtils.AddListViewParameter(listView, "Parameter=" + parameter.Name, value);
                }
            }
        }

        /// <summary>
        /// Does nothing here.
        /// </summary>
        public virtual void Export_ToTreeListItem(ITree treeList, ITreeNode grid)
        {
        }

        /// <summary>
        /// Adds a node with the short descriptor and image index, then hangs the parameters beneath
        /// it, and returns that node.
        /// </summary>
        public override ITreeNode Export_ToTreeView(ITree treeView, ITreeNode treeNode)
        {
            var rootNode = BasicUtils.AddTreeNode(treeView, treeNode, GetState_ShortDescriptorString(), ImageIndex(), this);
            Export_ToTreeViewParameters(treeView, rootNode);
            return rootNode;
        }

        public void Export_ToTreeViewParameters(ITree treeView, ITreeNode treeNode)
        {
            // Tests fParameters first so that exporting does not create an empty list.
            if ((fParameters is not null) && (Parameters.Count > 0))
            {
                Parameters.Export_ToTreeView(treeView, treeNode, 6, "Parameters");
            }
        }

        /// <summary>
        /// SetNeedsToSaveBackup
        /// </summary>
        public void SetNeedsToSaveBackup()
        {
            NeedsToSaveRecovery = true;
        }
    }
}
