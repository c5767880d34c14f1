using RT_LibraryInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Dxp.Interfaces;
using SCHInterfaces;
using Rt_Schematic;
using RT_SchDataModel;
using RT_Workspace;
using RT_Library;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Edp.Interfaces;
using Basic;
using rt_basic;
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.EdpUtils;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Base.Annotations.Adapters;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.Base.Extensions;

namespace Melnotro.Sch.DataModel.EngineObjects
{
    #region SchSheetSymbol

    /// <summary>
    /// This is a rectangle with sheet entries on the left and right border. It represents a child subsheet in a hierarchy. 
    /// The sheet child dictates the look of the sheet symbol where as the 'child reference' from the sheetsymbol itself is
    /// the data structure that handles multichannel.
    /// </summary>
    public class SchSheetSymbol : SchRectangularEntryContainer, Rt_Schematic.ISch_SheetSymbol, ISchSheetSymbol
    {
        #region Properties

        private readonly SchSheetFileName sheetFileName;
        private readonly SchSheetName sheetName;
        private string saveDesignItemId = string.Empty;
        private string saveRevisionGuid = string.Empty;

        public DataModel.Objects.SchDataSheetSymbol? DataObject
        {
            get { return GetDataObject() as Melnotro.Sch.DataModel.Objects.SchDataSheetSymbol; }
        }
        #endregion Properties

        #region Constructor

        protected SchSheetSymbol(DataModel.Objects.SchDataSheetSymbol dataObject) : base(dataObject)
        {
            // Reuse the field owner already attached to the data object when there is one, so that
            // two engine wrappers never exist for the same sheet file name; only create a new
            // wrapper when no owner is attached yet.
            sheetFileName = ((ISchDataObject)DataObject.GetSheetFileName()).GetOwner() as SchSheetFileName ?? SchSheetFileName.Create((DataModel.Objects.SchDataSheetFileName)DataObject.GetSheetFileName());
            // The same reuse-or-create rule applies to the sheet name text child.
            sheetName = ((ISchDataObject)DataObject.GetSheetName()).GetOwner() as SchSheetName ?? SchSheetName.Create((DataModel.Objects.SchDataSheetName)DataObject.GetSheetName());
        }

        /// <summary>   Creates a sheet symbol. </summary>
        /// <param name="dataObject">   Data object for sheet symbol. </param>
        /// <returns>   The new sheet symbol. </returns>
        public static SchSheetSymbol Create(DataModel.Objects.SchDataSheetSymbol dataObject)
        {
            // Init must run after construction because it calls virtual SetState_Default, which
            // reads the sheetFileName and sheetName fields assigned in the constructor.
            var sheetSymbol = new SchSheetSymbol(dataObject);
            sheetSymbol.Init();
            return sheetSymbol;
        }

        protected override SchBasicContainer CreateInstance(object dataObject)
        {
            return Create(dataObject as Melnotro.Sch.DataModel.Objects.SchDataSheetSymbol);
        }

        protected override void Init()
        {
            base.Init();
            // When the symbol is built from an existing data object, the name children keep their
            // stored positions; only new symbols get default positions.
            this.SetState_Default(this.DefaultUnitSystem, true, this.CreatedByDataObject);
        }

        #endregion Constructor

        public override TObjectId GetState_ObjectId()
        {
            return TObjectId.eSheetSymbol;
        }

        #region Core Interface Properties

        public virtual void SetState_IsSolid(bool value) { DataObject.SetIsSolid(value); }

        public virtual void SetState_ShowHiddenFields(bool value) { DataObject.SetShowHiddenFields(value); }


        /// <summary>
        /// Get Sheet Name object as Rich schematic sheet name. Clients of Sch Gateway and contributors should use this
        /// function to coerce an Sch Sheet Name to a Rich schematic sheet name.
        /// </summary>
        /// <returns></returns>
        public Rt_Schematic.ISch_SheetName GetState_SchSheetName() { return this.sheetName; }        

        #endregion Core Interface Properties

        #region Core Interface Methods

        /// <summary>
        /// Create a default Entry object that will be the child if 
        /// an Add() is called on the collection of Entries.
        /// </summary>
        /// <returns></returns>
        public Rt_Schematic.ISch_SheetEntry CreateEntry()
        {
            var schDocument = GetOwnerDocumentExt();
            var entry = ObjectsFactory.Instance.GetGlobalCopy<SchSheetEntry>(TObjectId.eSheetEntry, schDocument.GetState_UnitSystem());
            if (entry == null)
                return null;
            
            // Move the terminals of the new entry down as far as possible.
            int maxDistanceFromTop = 0;

            // Get the max distance from top for all exising sheet entries.
            foreach (var sheetEntry in this.GetState_AllSheetEntrys2())
            {
                maxDistanceFromTop = Math.Max(maxDistanceFromTop, sheetEntry.GetState_DistanceFromTop());
            }
            // Increment by a row. This will usually be 1 snap grid square.
            maxDistanceFromTop += schDocument.GetState_SnapGridSize();

            // Set the new entry, in the selected side top position so that it 
            // does not overlap with any other sheet entries.
            entry.SetState_DistanceFromTop(maxDistanceFromTop);

            // The entry must be contained before its location is computed from side and distance,
            // because that calculation is made against this symbol.
            this.AddContainedObject(entry);
            entry.SetLocationFromSideAndDistanceFromTop(this);

            // After adding the entry, check if we need to modify the Sheetsymbol size for it to remain
            // inside the Sheetsymbol
            this.AdjustSizeToEncloseAllSheetEntries(schDocument);

            return entry;
        }

        /// <summary>
        /// Base interface function to remove a SheetEntry
        /// </summary>
        /// <param name="entry"></param>
        public void DeleteEntry(Rt_Schematic.ISch_SheetEntry entry)
        {
            this.RemoveContainedObject(entry as IBasicContainer);
        }

        /// <summary>
        /// Determine the full path of the text in this Sheet Name.
        /// <example>
        /// For a file name with this text <c>'..\..\Bar.SchDoc'</c>
        /// this function will return <c>@'Q:\Foo\Bar.SchDoc'</c>
        /// </example>
        /// </summary>
        /// <returns></returns>
        public string GetState_SchSheetFullPath() { return this.sheetFileName.GetState_Text().ConvertSheetFileNameToFullPath_DeviceSheet(); }

        /// <summary>
        /// StepTwo - Display a dialog window to select a new Sheet file name.
        /// The selected file could be in another file format (Prj/PjPcb) the
        /// returned file will match the format of the parent document. If the
        /// selected file is .SchDoc and the parent document is PrjPcb or Prj
        /// then the file will be converted.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool SelectSchSheetFileName(out string fileName)
        {
            string fileRelativePath = this.GetOwnerDocumentExt()?.GetState_DocumentName();
            return SchDataModel.Instance.Helper.SheetSymbol_SelectSchSheetFileName(this, fileRelativePath, out fileName);
        }

        /// <summary>
        /// Not supported; does nothing.
        /// </summary>
        public void UpdateToLatestRevision()
        {
        }

        #region Getters, Setters

        public virtual void SetState_SymbolType(Rt_Schematic.TSheetSymbolType value)
        {
            DataObject.SetSymbolType(value);                
        }

        public virtual void SetState_DesignItemId(string value)
        {
            DataObject.SetDesignItemId(value ?? string.Empty);
        }

        public virtual void SetState_SourceLibraryName(string value)
        {
            DataObject.SetSourceLibraryName(value ?? string.Empty);
        }

        public void SetState_LibraryPath(string value)
        {
        }

        public string GetState_LibraryPath()
        {
            return string.Empty;
        }

        public virtual void SetState_VaultGUID(string value)
        {
            DataObject.SetVaultGUID(value ?? string.Empty);
        }

        public virtual void SetState_ItemGUID(string value)
        {
            DataObject.SetItemGUID(value ?? string.Empty);
        }

        public virtual void SetState_RevisionGUID(string value)
        {
            DataObject.SetRevisionGUID(value ?? string.Empty);
        }

        public virtual void SetState_RevisionName(string value)
        {
            DataObject.SetRevisionName(value ?? string.Empty);
        }

        public virtual bool GetState_IsSolid() { return DataObject.GetIsSolid(); }

        /// <summary>
        /// Return the single SchSheetFileName text child for the sheet symbol.
        /// </summary>
        /// <returns></returns>
        public Rt_Schematic.ISch_SheetFileName GetState_SchSheetFileName() { return this.sheetFileName; }

        public virtual bool GetState_ShowHiddenFields() { return DataObject.GetShowHiddenFields(); }

        /// <summary>
        /// Gets the sheet symbol type.
        /// </summary>
        /// <returns>The sheet symbol type.</returns>
        public virtual TSheetSymbolType GetState_SymbolType() { return DataObject.GetSymbolType(); }
       
        public virtual string GetState_DesignItemId() { return this.DataObject.GetDesignItemId(); }

        public virtual string GetState_SourceLibraryName() { return this.DataObject.GetSourceLibraryName(); }

        public virtual TLibIdentifierKind GetState_LibIdentifierKind() { return RtLibraryExt.GetLibIdentifierKindFromIdentifier(DataObject.GetSourceLibraryName(), DataObject.GetVaultGUID()); }
        public virtual string GetState_LibraryIdentifier() { return RtLibraryExt.CalculateLibraryIdentifier(this.GetState_LibIdentifierKind(), this.DataObject.GetSourceLibraryName(), string.Empty, this.DataObject.GetVaultGUID()); }

        public ISheetFileName GetState_SheetFileName() { return this.sheetFileName; }

        /// <summary>
        /// Return the single SheetName text child for the sheet symbol
        /// </summary>
        /// <returns></returns>
        public ISheetName GetState_SheetName() { return this.sheetName; }

        public virtual string GetState_VaultGUID() { return this.DataObject.GetVaultGUID(); }

        public virtual string GetState_ItemGUID() { return DataObject.GetItemGUID(); }
        public virtual string GetState_RevisionGUID() { return DataObject.GetRevisionGUID(); }
        public virtual string GetState_RevisionName() { return this.DataObject.GetRevisionName(); }

        /// <summary>
        /// Get the text of the sheet file name.
        /// </summary>
        /// <returns></returns>
        public string GetState_SheetFileNamesAsText() { return this.sheetFileName.GetState_Text(); }

        #endregion Getters, Setters

        #endregion Core Interface Methods

        #region Other Interface

        protected override bool SetFromParameters(Dictionary<string, string> parameters)
        {
            bool changed = base.SetFromParameters(parameters);

            changed |= ParameterUtils.Process(parameters, "IsSolid", (value) => this.DataObject.SetIsSolid(value), () => this.DataObject.GetIsSolid());
            changed |= ParameterUtils.Process(parameters, "ShowHiddenFields", (value) => this.DataObject.SetShowHiddenFields(value), () => this.GetState_ShowHiddenFields());
            changed |= ParameterUtils.Process(parameters, "SheetFileName", (text) => this.GetState_SchSheetFileName().SetState_Text(text));
            changed |= ParameterUtils.Process(parameters, "SheetName", (text) => this.GetState_SchSheetName().SetState_Text(text));

            return changed;
        }

        /// <summary>
        /// Increment the Sheet name, this just passes through to the text child and their increment function.
        /// </summary>
        /// <param name="incStringA"></param>
        /// <param name="incStringB"></param>
        /// <param name="removeLeadingZero"></param>
        public override void IncrementString(string incStringA, string incStringB, bool removeLeadingZero)
        {
            // The sheet name increment always receives non-null strings, because null arguments
            // are replaced with empty strings here.
            if (incStringA == null)
                incStringA = string.Empty;
            if (incStringB == null)
                incStringB = string.Empty;
            this.GetState_SheetName().IncrementString(incStringA, incStringB, removeLeadingZero);
        }

        protected void SetFileNameReadOnly(bool isReadOnly)
        {
            this.sheetFileName.SetFileNameReadOnly(isReadOnly);
        }

        /// <summary>
        /// queries sheet name to return str text
        /// </summary>
        /// <returns></returns>
        public override string GetState_Text()
        {
            return (this.sheetName.GetState_Text());
        }

        /// <summary>
        /// queries sheet name to remove str text from itself
        /// </summary>
        /// <param name="text"></param>
        public override void SetState_Text(string text)
        {
            this.sheetName.SetState_Text(text ?? string.Empty);
        }

        public override void OffsetParameters_Default()
        {
            // Visible auto-positioned texts are stacked downward from the symbol location in a
            // fixed order: file name, then sheet name, then child parameters. Each one starts
            // where the previous one ended. Hidden or manually placed texts take no slot in the
            // stack.
            int xDistance = GetState_Location().X;
            int yDistance = GetState_Location().Y;

            // Sheet file name positioning
            ISheetFileName sheetFileName = GetState_SheetFileName();
            if (!sheetFileName.GetState_IsHidden() && sheetFileName.GetState_Autoposition())
            {
                sheetFileName.MoveToXY(xDistance, yDistance);
                yDistance += sheetFileName.GetState_YSize();
            }

            // Sheet name positioning
            ISheetName sheetName = GetState_SheetName();
            if (!sheetName.GetState_IsHidden() && sheetName.GetState_Autoposition())
            {
                sheetName.MoveToXY(xDistance, yDistance);
                yDistance += sheetName.GetState_YSize();
            }

            // Parameter positioning
            IEnumerable<ISchParameter> parameters = DataModel.EngineObjects.Iterator.SchIterator.GetObjects<ISchParameter>(DataObject, TLookupDepth.eLookupFirstLevel, TObjectId.eParameter);

            foreach (ISchParameter schParameter in parameters)
            {
                if (!schParameter.GetState_IsHidden() && schParameter.GetState_Autoposition())
                {
                    schParameter.MoveToXY(xDistance, yDistance);
                    yDistance += schParameter.GetState_YSize(); ;
                }
            }
        }


        public override void SetState_Default(TUnitSystem unit, bool isNewObject, bool byDataObject)
        {
            base.SetState_Default(unit, isNewObject, byDataObject);

            if (!byDataObject)
            {
                this.sheetFileName.SetState_Default(unit);
                this.sheetFileName.MoveToXY(this.GetState_Location().X, this.GetState_Location().Y);

                this.sheetName.SetState_Default(unit);
                // The sheet name is offset from the file name by a unit-dependent constant, so
                // that the two default texts do not overlap.
                this.sheetName.MoveToXY(this.GetState_Location().X, this.GetState_Location().Y + Rt_Schematic.Consts.cDefaultSheetFileNamePosition[unit]);

                // The owner link for the field objects is set only after both children have their
                // defaults.
                this.SetOwnerContainerForFieldObjects();
            }
        }


        /// <summary>
        /// Save off the current SCHMSheetSymbol properties relevant for import from user.
        /// </summary>
        public override void PreProcess_Import_FromUser()
        {
            // These snapshots are taken before the user edit, so that PostProcess can detect
            // whether the reference changed.
            saveDesignItemId = DataObject.GetDesignItemId();
            saveRevisionGuid = DataObject.GetRevisionGUID();
        }

        /// <summary>
        /// will be called after each import from user after the User did a import on one vertex.
        /// This can be used to garantee consistency within a group for example.
        /// This method is called after importformuser_vertex on each vertex was executed.
        /// </summary>
        public override void PostProcess_Import_FromUser()
        {
            // If object reference changed due to update from vault, then run a 'Synchronize From Source'
            if (DataObject.GetVaultGUID().Length != 0 && DataObject.GetRevisionGUID().Length != 0 && DataObject.GetSymbolType() == TSheetSymbolType.eSheetSymbolType_DesignItem)
            {
                if (!DataObject.GetRevisionGUID().Equals(saveRevisionGuid, StringComparison.OrdinalIgnoreCase))
                {
                    SchDataModel.Instance.Helper.UpdateSheetSymbolFromVault(this, DataObject.GetVaultGUID(), DataObject.GetRevisionGUID());
                    return;
                }
            }
            else if (!DataObject.GetDesignItemId().Equals(saveDesignItemId, StringComparison.OrdinalIgnoreCase))
            {
                ILibraryInterface libraryInterface = EDP.Utils.GetLibraryInterface();
                if (libraryInterface == null)
                    return;

                // A device sheet that cannot be resolved, or a missing library interface, leaves
                // the symbol unchanged without reporting an error.
                string sheetFileName = libraryInterface.GetDeviceSheetFullPath(DataObject.GetDesignItemId(), DataObject.GetSourceLibraryName(), string.Empty);
                if (String.IsNullOrEmpty(sheetFileName))
                {
                    return;
                }

                // A temporary symbol is built from the library document and moved onto this
                // symbol's location. This symbol is then updated from it, so the placement is
                // kept.
                var sheetSymbol = Melnotro.Sch.Base.Utils.IoCProvider.Resolve<Melnotro.Sch.Interfaces.Editor.IExternalDataAccess>().CreateSheetSymbolFromDocument(GetOwnerDocumentExt(), sheetFileName, false, DataObject.GetSymbolType(), false, DataObject.GetDesignItemId(), DataObject.GetSourceLibraryName(), string.Empty, string.Empty, string.Empty, string.Empty) as SchSheetSymbol;
                if (sheetSymbol != null)
                {
                    var libraryReferenceLocation = GetState_Location();
                    sheetSymbol.MoveToXY(libraryReferenceLocation.X, libraryReferenceLocation.Y);
                    Melnotro.Sch.DataModel.Utils.SheetSymbolUtils.UpdateSheetSymbolFromReference_Full(this, sheetSymbol);
                }
            }
        }

        protected override void GetFieldObjects(ICollection<SchBasicContainer> list)
        {
            list.Add(sheetFileName);
            list.Add(sheetName);
        }

        /// <summary>
        /// Get whether the object has field objects (is this text object visible)
        /// </summary>
        /// <returns></returns>
        protected override bool HasFieldObjects()
        {
            return true;
        }


        public override void RotateBy90(TLocation center, TRotationBy90 rotateBy)
        {
            var oldLocation = GetState_Location();
            // The location is read before the base rotation so that the new top-left can be
            // derived from the old corner. After a rotation the rotated old corner is no longer
            // the top-left. The switch shifts it by the size taken before the X and Y sizes are
            // swapped.
            base.RotateBy90(center, rotateBy);

            TLocation temp = GeometryUtils.RotateLocation(center, rotateBy, oldLocation);
            switch (rotateBy)
            {
                case TRotationBy90.eRotate90:
                    temp.Y += GetState_XSize();
                    break;
                case TRotationBy90.eRotate180:
                    temp.X -= GetState_XSize();
                    temp.Y += GetState_YSize();
                    break;
                case TRotationBy90.eRotate270:
                    temp.X -= GetState_YSize();
                    break;
            }
            SetState_Location(temp);

            // Only quarter turns exchange width and height; a 180-degree turn keeps the size.
            if (rotateBy.OneOf(TRotationBy90.eRotate90, TRotationBy90.eRotate270))
            {
                int tempSize = GetState_XSize();
                SetState_XSize(GetState_YSize());
                SetState_YSize(tempSize);
            }

            // The sizes read here are the post-swap sizes. Entry distances are mirrored against
            // them whenever a rotation reverses the direction along which the distance is
            // measured. For example, with a height of 1000, an entry at 200 on the left ends up at
            // 800 on the right after 180 degrees.
            int newXSize = GetState_XSize();
            int newYSize = GetState_YSize();

            foreach (ISchSheetEntry sheetEntry in GetState_AllSheetEntrys2())
            {
                switch (sheetEntry.GetState_Side())
                {
                    case TLeftRightSide.eLeftSide:
                        switch (rotateBy)
                        {
                            case TRotationBy90.eRotate90:
                                sheetEntry.SetState_Side(TLeftRightSide.eBottomSide);
                                break;

                            case TRotationBy90.eRotate180:
                                sheetEntry.SetState_Side(TLeftRightSide.eRightSide);
                                sheetEntry.SetState_DistanceFromTop(newYSize - sheetEntry.GetState_DistanceFromTop());
                                break;

                            case TRotationBy90.eRotate270:
                                sheetEntry.SetState_Side(TLeftRightSide.eTopSide);
                                sheetEntry.SetState_DistanceFromTop(newXSize - sheetEntry.GetState_DistanceFromTop());
                                break;
                        }
                        break;

                    case TLeftRightSide.eRightSide:
                        switch (rotateBy)
                        {
                            case TRotationBy90.eRotate90:
                                sheetEntry.SetState_Side(TLeftRightSide.eTopSide);
                                break;

                            case TRotationBy90.eRotate180:
                                sheetEntry.SetState_Side(TLeftRightSide.eLeftSide);
                                sheetEntry.SetState_DistanceFromTop(newYSize - sheetEntry.GetState_DistanceFromTop());
                                break;

                            case TRotationBy90.eRotate270:
                                sheetEntry.SetState_Side(TLeftRightSide.eBottomSide);
                                sheetEntry.SetState_DistanceFromTop(newXSize - sheetEntry.GetState_DistanceFromTop());
                                break;
                        }
                        break;

                    case TLeftRightSide.eTopSide:
                        switch (rotateBy)
                        {
                            case TRotationBy90.eRotate90:
                                sheetEntry.SetState_Side(TLeftRightSide.eLeftSide);
                                sheetEntry.SetState_DistanceFromTop(newYSize - sheetEntry.GetState_DistanceFromTop());
                                break;

                            case TRotationBy90.eRotate180:
                                sheetEntry.SetState_Side(TLeftRightSide.eBottomSide);
                                sheetEntry.SetState_DistanceFromTop(newXSize - sheetEntry.GetState_DistanceFromTop());
                                break;

                            case TRotationBy90.eRotate270:
                                sheetEntry.SetState_Side(TLeftRightSide.eRightSide);
                                break;
                        }
                        break;

                    case TLeftRightSide.eBottomSide:
                        switch (rotateBy)
                        {
                            case TRotationBy90.eRotate90:
                                sheetEntry.SetState_Side(TLeftRightSide.eRightSide);
                                sheetEntry.SetState_DistanceFromTop(newYSize - sheetEntry.GetState_DistanceFromTop());
                                break;

                            case TRotationBy90.eRotate180:
                                sheetEntry.SetState_Side(TLeftRightSide.eTopSide);
                                sheetEntry.SetState_DistanceFromTop(newXSize - sheetEntry.GetState_DistanceFromTop());
                                break;

                            case TRotationBy90.eRotate270:
                                sheetEntry.SetState_Side(TLeftRightSide.eLeftSide);
                                break;
                        }
                        break;

                    default:
                        // Any side value other than the four edges is rejected rather than left
                        // unpositioned.
                        throw new ArgumentOutOfRangeException($"Unhandled value for sheet entry side: {sheetEntry.GetState_Side()}");
                }
                sheetEntry.SetLocationFromSideAndDistanceFromTop(this);
            }

            // Parameter texts are restacked from the new location after rotation.
            OffsetParameters_Default();
        }

        /// <summary>
        /// Return the bound rectangle for the object excluding any child objects
        /// for example what would be the bounds of a sheet symbol object not
        /// including the Name or Filename text objects it owns
        /// </summary>
        /// <returns>The bounding rectangle of the symbol.</returns>
        public override Basic.TCoordRect GetState_OwnBoundingRectangle()
        {
            var location = GetState_Location();
            TCoordRect result = new TCoordRect
            {
                Left = location.X,
                Top = location.Y,
            };

            if (IsMultichannel())
            {
                // Multichannel symbols are drawn with extra stacked outlines, so the bounds are
                // grown right and down by a fixed offset in internal units to include them.
                var offset = 400000;
                result.Right = (location.X + this.GetState_XSize() + offset);
                result.Bottom = (location.Y - this.GetState_YSize() - offset);
            }
            else
            {
                result.Right = (location.X + this.GetState_XSize());
                result.Bottom = (location.Y - this.GetState_YSize());
            }

            return result;
        }

        public override void HandleAfterImportEvent(Events.Interfaces.ISchDataImportExportEvent schDataEvent)
        {
            base.HandleAfterImportEvent(schDataEvent);

            //check for version
            if (schDataEvent.GetVersion() == TFileFormatVersion.eFormat2001)
            {
                // Only files loaded in the 2001 format get font fixes and a hidden "Description"
                // parameter. That parameter copies the sheet name and is placed just below it.
                sheetFileName.UpDateFontFromOrientation();

                sheetName.UpDateFontFromOrientation();
                sheetName.SetState_xSizeySize();

                // add new Description Parameter (hidden)
                ISchParameter sheetsizeParameter = AddParameter(TParameterType.eNameText, "Description", sheetName.GetState_Text());
                TLocation newSheetSizeLocation = sheetName.GetState_Location();
                newSheetSizeLocation.Y += sheetName.GetState_YSize();
                sheetsizeParameter.SetState_Location(newSheetSizeLocation);
                sheetsizeParameter.SetState_ShowName(true);
                sheetsizeParameter.SetState_IsHidden(true);
            }
        }

        /// <summary>
        /// Gets the text to be displayed in popups, like ownerpart status tip, etc.
        /// a popuptext window is triggered when a hint was detected by the code
        /// </summary>
        /// <returns>a string with the new popup text to show when the user
        /// hoovers his mouse over this object </returns>
        public override string GetState_PopupString()
        {
            var document = GetOwnerDocumentExt();
            // Only objects in the connective set get a popup; other objects, and objects without
            // an owning document, get an empty string.
            if (document == null || !RtSchematicExt.ConnectiveObjectsSet.Contains(GetState_ObjectId()))
                return String.Empty;

            string result = Rt_Schematic.Consts.cStringForObjectId[GetState_ObjectId()] + " " + GetState_IdentifierString();
            if (GetState_CompilationMasked())
                result += "\nRemoved by Compilation Mask";

            if (GetState_ErrorKind() != TErrorKind.eError_NoError && GetState_DisplayError() && GetState_ErrorString().Length != 0)
                result = result + "\n" + GetState_ErrorString();

            return result;
        }

        /// <summary>
        /// Called to get a "designator" that uniquely identifies the object to the user;
        /// may be overridden in the derived class for ability to get designator 
        /// for group objects
        /// </summary>
        /// <returns></returns>
        public override string GetState_IdentifierString()
        {
            return this.sheetName.GetState_Text() + " (" + this.sheetFileName.GetState_Text() + ")";
        }

        public override string GetState_ContextHelpTopicName()
        {
            if (this.GetState_SymbolType() == TSheetSymbolType.eSheetSymbolType_DeviceSheet)
                return "DeviceSheetSymbol";

            // A symbol counts as managed only when both the vault GUID and the revision GUID are
            // non-empty. The device check takes priority.
            if (this.DataObject.GetVaultGUID().Length != 0 && this.DataObject.GetRevisionGUID().Length != 0)
                return "ManagedSheetSymbol";

            return base.GetState_ContextHelpTopicName();
        }

        public override int GetState_MinBorderGap()
        {
            TUnitSystem unitSystem = this.GetOwnerDocumentUnitSystem();
            return Rt_Schematic.Consts.cMinSheetSymbolBorderGap[unitSystem];
        }

        #endregion Other Interface

        /// <summary>   Changes the symbol type. </summary>
        /// <param name="type">   The type. </param>
        public virtual void ChangeSymbolType(TSheetSymbolType type)
        {
            this.DataObject.SetSymbolType(type);
            if (type != TSheetSymbolType.eSheetSymbolType_Normal)
                this.SetState_AreaColor(10942152u);
        }


        #region Sheet Entries

        /// <summary>   Calculates the width that this sheet symbol would need to fit its child sheet entries. </summary>
        /// <param name="schDoc">   The SCHDoc. </param>
        /// <returns>   The calculated width to fix. </returns>
        public int CalculateWidthToFit(ISchDocument schDoc)
        {
            int maxLeftWidth = 0;
            int maxRightWidth = 0;
            // Entries on the top and bottom are ignored. The width is the widest left entry plus
            // the widest right entry, so entries on opposite sides cannot overlap. For example,
            // left entries of 300 and 500 with a right entry of 400 give a width of 900.
            foreach (var sheetEntry in this.GetState_AllSheetEntrys2())
            {
                if (sheetEntry.GetState_Side().OneOf(TLeftRightSide.eLeftSide, TLeftRightSide.eRightSide))
                {
                    TCoordRect boundingRectangle = ((SchSheetEntry)sheetEntry).CalculateBoundingRectangle(schDoc);
                    if (sheetEntry.GetState_Side() == TLeftRightSide.eLeftSide)
                        maxLeftWidth = Math.Max(maxLeftWidth, boundingRectangle.Width());
                    else 
                        maxRightWidth = Math.Max(maxRightWidth, boundingRectangle.Width());
                }
            }

            return maxLeftWidth + maxRightWidth;
        }

        #endregion Sheet Entries

        public bool IsMultichannel()
        {
            // The symbol is multichannel when the sheet name text uses repeat syntax, so renaming
            // the sheet can change the bounds.
            return GetState_SheetName().GetState_Text().IsRepeatName();
        }

        public override void ToggleIOType()
        {
            foreach (var sheetEntry in this.GetState_AllSheetEntrys2())
            {
                sheetEntry.ToggleIOType();
            }
        }
    }

    #endregion SchSheetSymbol
}
