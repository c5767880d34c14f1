using CSharpPlugin.PCBLoad.Board;
using CSharpPlugin.PCBLoad.Board.Items;
using CSharpPlugin.PCBLoad.Serialization;
using Newtonsoft.Json;
using RT_MBA;
using RT_MBA.DataModel;
using RT_MBA.Types;
using SharpDX;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace CSharpPlugin.PCBLoad
{
    /// <summary>
    /// Contains info about a Board
    /// </summary>
    public class PartDesignData : MBACoreObjectDataModel, RT_MBA.DataModel.IMBA_PartDataModel, RT_MBA.DataModel.IMBA_CoreObjectDataModel
    {
        public TMBAPartType PartType { get; set; }
        /// <summary>
        /// Unique in the entire assembly.
        /// </summary>
        public int InternalUID { get; set; }
        /// <summary>
        /// Units of the board design
        /// </summary>
        public RT_PCB.TUnit Unit { get; set; }
        /// <summary>
        /// File name of a board
        /// </summary>
        public string DesignFileName { get; set; }
        /// <summary>
        /// Working directory of the part
        /// </summary>
        [JsonIgnore] public string WorkingDirectory { get; set; }
        /// <summary>
        /// Version of the C3D data
        /// </summary>
        [JsonIgnore] public string C3DVersion { get; set; }
        /// <summary>
        /// The 4x4 matrix that stores all the transformations, including translations.
        /// </summary>
        public SharpDX.Matrix Transform { get; set; } // + to the location of the source PCB coordinates
        /// <summary>
        /// For the moment, only used for the PCB doc --> MBA doc import function
        /// Not used by CoreObjectHandle, hugely used in Board_GetOffsetX/Y functions though
        /// So only needed on import purposes, then set to zero, not saved into C3D
        /// </summary>
        public BoardPoint PCBInitialOffset { get; set; }    // absolute position from Source PCB USED FOR IMPORTING FROM PCB DOC TO MBA DOC
        public BoardPoint? PCBMcadOrigin { get; set; }      //X,Y relative position from MCAD origin level in the PCB Design doc, nullable as it can be indeed null if it is not specified
        /// <summary>
        /// PCB nets of this Board
        /// </summary>
        public List<BoardNet> Nets { get; set; }
        /// <summary>
        /// Stackup layers, where the key is its ID (not its guid)
        /// </summary>
        public Dictionary<int, BoardLayer> LayerStack { get; set; }
        /// <summary>
        /// PCB regions of this Board
        /// </summary>
        public List<BoardRegion> BoardRegions { get; set; }
        /// <summary>
        /// PCB holes of the board
        /// </summary>
        public List<BoardHole> Holes { get; set; }
        /// <summary>
        /// Mates of board regions
        /// </summary>
        public List<BoardRegionsMate> RegionMates { get; set; }
        /// <summary>
        /// Grouped bodies that lay on the same Z plane
        /// </summary>
        [JsonIgnore] public Board.Utils.Geometry2DAccumulator Geometry2D { get; set; }
        /// <summary>
        /// Contains information about the components
        /// </summary>
        public List<MBoardComponent> Components { get; set; }

        /// <summary>
        /// converted serialized data from a C3D file where the key is the modelId and the value is the uncompressed data
        /// </summary>
        [JsonIgnore] public Dictionary<uint, byte[]> C3DData { get; set; } = new Dictionary<uint, byte[]>();
        /// <summary>
        /// Loaded STEP files separated by ModelID
        /// </summary>
        [JsonIgnore] public Dictionary<uint, byte[]> STEPData { get; set; } = new Dictionary<uint, byte[]>();
        /// <summary>
        /// Loaded OpenCascade B-Rep files separated by ModelID
        /// </summary>
        [JsonIgnore] public Dictionary<uint, byte[]> OCCData { get; set; } = new Dictionary<uint, byte[]>();
        /// <summary>
        /// full path to the parent document. only set inside subassemblies, null if parent document is the PCB document 
        /// </summary>
        public string ParentDocumentPath { get; set; }
        /// <summary>
        /// The full path to the board design file
        /// </summary>
        public string DocumentPath { get; set; }
        /// <summary>
        /// The file name of the source board design file.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string SourceProjectFileName { get; set; }
        /// <summary>
        /// ECO propeties data contains all the initial properties of matching PCB3D-related entoties which this part is linked with
        /// </summary>
        [JsonConverter(typeof(ConcreteConverter<MBA2ECOProperties>))]
        public IMBA_ECOProperties EcoProps { get; set; }
        /// <summary>
        /// Board title, equals to the HDesign filename without extension or Part designator field value in PCBDoc case
        /// ONLY IN MBA! Is not loaded to C3D. Title form PCB doc goes to property 'PCBDesignator' 
        /// </summary>
        public string Title { get; set; }
        //Title overriden from PCB title block (available only for PCB Board type)
        // May be null, then use bare Title. Otherwise Title + " - " + PCBDesignator
        public string PCBDesignator { get; set; }
        public string PCBTitle { get; set; }    //title with the spaces trimmed, technically it is 'Title'

        public bool IsVisible { get; set; }
        public bool IsLocked { get; set; }
        public bool IsTransparent { get; set; }
        [JsonIgnore] public bool IsSelected { get; set; }

        public float ZTop { get; set; }
        public float ZBottom { get; set; }
        
        /// <summary>
        /// Unique ID (4 bytes) of the parent Board (any doc) which contains an instance of a current Board
        /// </summary>
        public string ParentMBAUniqueID { get; set; }
        /// <summary>
        /// Regions helper is an easier-to-use adapter for board regions
        /// </summary>
        [JsonIgnore] public Board.Utils.Regions.RegionsHelper RegionsHelper { get; private set; }

        /// <summary>
        /// New parts start visible, unlocked and unselected, with a zero import offset and an
        /// identity Transform; collections such as Components, Nets and BoardRegions are left null
        /// until set, so callers that iterate them need them assigned first.
        /// </summary>
        public PartDesignData(int internalUID)
        {
            this.InternalUID = internalUID;
            this.IsVisible = true;
            this.IsLocked = false;
            this.IsSelected = false;
            this.PCBInitialOffset = new BoardPoint(0, 0, 0);
            this.Transform = SharpDX.Matrix.Identity;
        }

        public void ResetRegionsHelper()
        {
            // The helper wraps the current BoardRegions list, so it has to be rebuilt whenever
            // BoardRegions is replaced.
            this.RegionsHelper = new Board.Utils.Regions.RegionsHelper(this.BoardRegions);
        }
        /// <summary>
        /// Replaces the IDs of components using given dictionary
        /// </summary>
        /// <param name="newComponentsUIDsTable">Dictionary where key is old UID and value is new UID</param>
        public void UpdateComponentUIDs(Dictionary<int, int> newComponentsUIDsTable)
        {
            // Assuming that all potential UID values in all related entities have been updated already - change only the current part...
            foreach (var item in this.Components)
            {
                // UIDs missing from the table stay as they are, so a partial table only renames
                // the listed components.
                if (newComponentsUIDsTable.ContainsKey(item.InternalUID))
                {
                    item.InternalUID = newComponentsUIDsTable[item.InternalUID];
                }
            }
        }
        /// <summary>
        /// Returns board region or null if a region with given ID does not exist
        /// </summary>
        /// <param name="regionUID"></param>
        /// <returns></returns>
        public BoardRegion GetRegion(int regionUID)
        {
            // Linear search over BoardRegions, so the first region carrying the UID wins if UIDs
            // repeat.
            foreach (BoardRegion region in this.BoardRegions)
            {
                if (region.InternalUID == regionUID)
                {
                    return region;
                }
            }
            return null;
        }

        public override TMBAObjectKind GetObjectKind()
        {
            return TMBAObjectKind.okPart;
        }

        /// <summary>
        /// True only if at least one model holds a non-empty buffer; keys mapped to null or to
        /// zero-length arrays don't count.
        /// </summary>
        public bool HasC3DData()
        {
            foreach (uint c3dKey in C3DData.Keys)
            {
                if (C3DData[c3dKey] != null && C3DData[c3dKey].Length > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Applies a geometry of a given StepPart to the current board.
        /// </summary>
        /// <param name="sourseStepPart"></param>
        public void ImportGeometryFromStepPart(PartDesignData sourseStepPart)
        {
            // Both this part and the source have to be STEP model parts; otherwise nothing is
            // copied and the call returns quietly.
            if (TMBAPartType.ptSTEP != this.GetPartType() ||
                TMBAPartType.ptSTEP != sourseStepPart.GetPartType())
            {
                return;
            }
            this.DesignFileName = sourseStepPart.DesignFileName;
            this.WorkingDirectory = sourseStepPart.WorkingDirectory;
            // C3D version and C3D data are only taken over when OpenCascade is off, so under
            // OpenCascade the previous C3D state of this part is kept.
            if (!CppBridge.UseOpenCascade)
            {
                this.C3DVersion = sourseStepPart.C3DVersion;
            }

            // This assumes both parts have at least one component; an empty Components list throws
            // here.
            this.Components[0].ImportGeometryFromStepPart(sourseStepPart.Components[0]);

            // Copy only if not ADUspecific data..
            this.DocumentPath = sourseStepPart.DocumentPath;
            this.Title = sourseStepPart.Title;
            this.PCBDesignator = sourseStepPart.PCBDesignator;
            this.PCBTitle = sourseStepPart.PCBTitle;
            this.ParentMBAUniqueID = sourseStepPart.ParentMBAUniqueID;

            this.ZTop = sourseStepPart.ZTop;
            this.ZBottom = sourseStepPart.ZBottom;

            // Model Data is the only thing we can safely re-use here because it is always cross-document safe
            if (!CppBridge.UseOpenCascade)
            {
                this.C3DData.Clear();
                foreach (uint c3dKey in sourseStepPart.C3DData.Keys)
                {
                    // Each buffer goes through a new List, so this part gets its own array and
                    // later edits to the source bytes don't reach it.
                    this.C3DData.Add(c3dKey, (new List<byte>(sourseStepPart.C3DData[c3dKey])).ToArray());
                }
            }

            // Unlike the C3D branch, the STEP and OCC data are always replaced, whatever the
            // geometry kernel.
            this.STEPData.Clear();
            foreach (uint stepKey in sourseStepPart.STEPData.Keys)
            {
                this.STEPData.Add(stepKey, (new List<byte>(sourseStepPart.STEPData[stepKey])).ToArray());
            }

            this.OCCData.Clear();
            foreach (uint occKey in sourseStepPart.OCCData.Keys)
            {
                this.OCCData.Add(occKey, (new List<byte>(sourseStepPart.OCCData[occKey])).ToArray());
            }
        }

        #region MBA IMBA_PartDataModel etc
        /// <summary>
        /// Sets all 'IsSelected' Boolean flags to False in the all inner objects 
        /// </summary>
        public void RemoveAllSelections()
        {
            this.IsSelected = false;
            foreach (BoardLayer layer in this.LayerStack.Values)
            {
                layer.IsSelected = false;
            }
            foreach (BoardNet net in this.Nets)
            {
                net.IsSelected = false;
            }
            foreach (MBoardComponent cmp in this.Components)
            {
                cmp.IsSelected = false;
            }
        }

        public string GetDocumentPath() {
            return this.DocumentPath;
        }

        public string GetSourceProjectFileName() {
            return this.SourceProjectFileName;
        }

        public void FullResetVisibility() {
            this.IsVisible= true;
            foreach (MBoardComponent comp in this.Components)
            {
                comp.IsVisible = true;
            }
        }

        public IMBA_ECOProperties GetECOProperties() {
            // Created lazily, so this getter never returns null, and it also fills EcoProps on the
            // object as a side effect.
            if (this.EcoProps == null)
            {
                this.EcoProps = new MBA2ECOProperties();
            }
            return this.EcoProps;
        }

        public string GetTitle()
        {
            return this.Title;
        }

        public void SetDocumentPath(string argValue)
        {
            this.DocumentPath = argValue;
        }

        public void SetSourceProjectFileName(string argValue)
        {
            this.SourceProjectFileName = argValue;
        }

        /// <summary>
        /// Index runs row by row: 0..3 is row 1 (M11..M14), 4..7 row 2, and so on, so 12..14 are
        /// M41..M43, the translation row in SharpDX. Anything outside 0..15 throws.
        /// </summary>
        public double GetTransformComponent(int index)
        {
            switch (index)
            {
                case 0: return this.Transform.M11;
                case 1: return this.Transform.M12;
                case 2: return this.Transform.M13;
                case 3: return this.Transform.M14;
                case 4: return this.Transform.M21;
                case 5: return this.Transform.M22;
                case 6: return this.Transform.M23;
                case 7: return this.Transform.M24;
                case 8: return this.Transform.M31;
                case 9: return this.Transform.M32;
                case 10: return this.Transform.M33;
                case 11: return this.Transform.M34;
                case 12: return this.Transform.M41;
                case 13: return this.Transform.M42;
                case 14: return this.Transform.M43;
                case 15: return this.Transform.M44;
                default:
                    throw new ArgumentException("index");
            }
        }

        public void SetTransformComponent(int index, double value)
        {
            // Matrix is a struct, so the property returns a copy; the changed copy has to be
            // written back at the end or the edit is lost.
            Matrix trans = this.Transform;
            switch (index)
            {
                // Values are narrowed to float, so doubles lose precision beyond float range and
                // accuracy.
                case 0: trans.M11 = (float)value; break;
                case 1: trans.M12 = (float)value; break;
                case 2: trans.M13 = (float)value; break;
                case 3: trans.M14 = (float)value; break;
                case 4: trans.M21 = (float)value; break;
                case 5: trans.M22 = (float)value; break;
                case 6: trans.M23 = (float)value; break;
                case 7: trans.M24 = (float)value; break;
                case 8: trans.M31 = (float)value; break;
                case 9: trans.M32 = (float)value; break;
                case 10: trans.M33 = (float)value; break;
                case 11: trans.M34 = (float)value; break;
                case 12: trans.M41 = (float)value; break;
                case 13: trans.M42 = (float)value; break;
                case 14: trans.M43 = (float)value; break;
                case 15: trans.M44 = (float)value; break;
                default:
                    throw new ArgumentException("index");
            }
            this.Transform = trans;
        }

        public TMBAUnit GetUnit() {
            return (TMBAUnit)this.Unit;
        }

        public string GetSourceUniqueID() {
            return this.GetECOProperties().GetSourceUniqueID();
        }

        public int GetOriginalOffsetX() {
            return this.PCBInitialOffset.X;
        }

        public int GetOriginalOffsetY() {
            return this.PCBInitialOffset.Y;
        }

        public Board.Items.BoardPoint GetPcbMcadOrigin() {
            // When no MCAD origin was given, the origin counts as (0,0,0).
            return this.PCBMcadOrigin ?? new BoardPoint(0, 0, 0);
        }

        public int GetMcadOriginX() {
            return this.GetPcbMcadOrigin().X;
        }

        public int GetMcadOriginY() {
            return this.GetPcbMcadOrigin().Y;
        }

        public double GetBoardZTop() {
            return this.ZTop;
        }

        public double GetBoardZBottom() {
            return this.ZBottom;
        }

        /// <summary>
        /// With one region that region is used; with more, the first one LockedIn3D is used; with
        /// none found, thickness is 0. For example TopZ 0 and BottomZ 1600 give 1600, whichever
        /// sign the Z values have.
        /// </summary>
        public int GetBoardThickness()
        {
            // there is only one region in the MBA body
            BoardRegion boardFirstRegion = this.BoardRegions.Count == 1
                ? this.BoardRegions.First()
                : this.BoardRegions.FirstOrDefault(boardRegion => boardRegion.LockedIn3D);
            return boardFirstRegion is null ? 0 : Math.Abs(boardFirstRegion.BottomZ - boardFirstRegion.TopZ);
        }

        public int GetBoardComponentThickness() {
            // there is only one region in the MBA body
            BoardRegion boardFirstRegion = this.BoardRegions.Count == 1
                ? this.BoardRegions.First()
                : this.BoardRegions.FirstOrDefault(boardRegion => boardRegion.LockedIn3D);
            return boardFirstRegion is null ? 0 : Math.Abs(boardFirstRegion.ComponentsBottomZ - boardFirstRegion.ComponentsTopZ);
        }

        public void SaveStepToFile(string argFullPath) {
            // Only the first generic of the first component is written; if there is no such
            // generic or no STEP data for its ModelID, no file is created.
            MBoardComponent component = this.Components.FirstOrDefault();
            MBoardComponentBodyGeneric generic = component?.Generics.FirstOrDefault();
            if (generic != null && this.STEPData.TryGetValue(generic.ModelID, out byte[] stepData))
            {
                File.WriteAllBytes(argFullPath, stepData);
            }
        }

        public void SetTitle(string argValue)
        {
            this.Title = argValue;
        }

        public TMBAPartType GetPartType() {
            return this.PartType;
        }

        /// <summary>
        /// Remove elements from Model IDs dictionaries that are not referenced by the Generics
        /// </summary>
        public void RemoveUnusedModels()
        {
            // Collect every ModelID still referenced by any component body; models outside that
            // set are dropped from the stores.
            var modelIds = new HashSet<uint>();
            foreach (MBoardComponent cmp in this.Components)
            {
                foreach (MBoardComponentBodyGeneric g in cmp.Generics)
                {
                    modelIds.Add(g.ModelID);
                }
            }

            // Keys are gathered first and removed afterwards, because removing from a Dictionary
            // while enumerating its Keys throws.
            var keysToRemove = new HashSet<uint>();
            // C3D
            if (!CppBridge.UseOpenCascade)
            {
                foreach (uint storedModelId in this.C3DData.Keys)
                {
                    if (!modelIds.Contains(storedModelId))
                    {
                        keysToRemove.Add(storedModelId);
                    }
                }
                foreach (uint keyToRemove in keysToRemove)
                {
                    this.C3DData.Remove(keyToRemove);
                }
            }

            // STEP
            keysToRemove.Clear();
            foreach (uint storedModelId in this.STEPData.Keys)
            {
                if (!modelIds.Contains(storedModelId))
                {
                    keysToRemove.Add(storedModelId);
                }
            }
            foreach (uint keyToRemove in keysToRemove)
            {
                this.STEPData.Remove(keyToRemove);
            }

            // OCC
            keysToRemove.Clear();
            foreach (uint storedModelId in this.OCCData.Keys)
            {
                if (!modelIds.Contains(storedModelId))
                {
                    keysToRemove.Add(storedModelId);
                }
            }
            foreach (uint keyToRemove in keysToRemove)
            {
                this.OCCData.Remove(keyToRemove);
            }
        }

        public CSharpPlugin.Operations.PlacementsCollection GetComponentsPlacements()
        {
            var placements = new Operations.PlacementsCollection(Operations.PlacementsCollection.TransformsOwners.Components, this.InternalUID);
            foreach (MBoardComponent comp in this.Components)
            {
                placements.Placements.Add(comp.InternalUID, comp.Transform);
            }
            return placements;
        }

        /// <summary>
        /// MBA data model stuff
        /// </summary>
        public IMBA_ArrayList GetComponents()
        {
            var componentModels = new List<IMBA_ComponentDataModel>();
            foreach (MBoardComponent comp in this.Components)
            {
                comp.GetIntPlacement(out var l, out var r);
                MBA2ComponentPCBParamsDataModel pcbDataModel = new MBA2ComponentPCBParamsDataModel();
                pcbDataModel.SetLocation(l);
                pcbDataModel.SetRotation(r);
                pcbDataModel.SetDesignator(comp.SourceDesignator);
                pcbDataModel.SetComponentID(comp.SourceUniqueId);
                pcbDataModel.SetSchematicID(comp.SourceUniqueId);
                pcbDataModel.SetHierarchicalPath(comp.SourceHierarchicalPath);
                pcbDataModel.SetComment(comp.Comment);
                pcbDataModel.SetLogicalDesignator(comp.Designator);
                pcbDataModel.SetLayerID(comp.LayerID);
                pcbDataModel.SetDescription(comp.Description);
                pcbDataModel.SetLibraryName(comp.ComponentLibraryName);
                pcbDataModel.SetLibraryItemID(comp.LibraryItemID);
                pcbDataModel.SetVaultGUID(comp.VaultGUID);
                pcbDataModel.SetItemGUID(comp.ItemGUID);
                pcbDataModel.SetItemRevisionGUID(comp.ItemRevisionGUID);
                pcbDataModel.SetKind(comp.Kind);
                pcbDataModel.SetPCBHandle(comp.UniqueIdHandle);
                pcbDataModel.SetInternalUID(comp.InternalUID);

                MBA2FootprintDataModel footprintDataModel = new MBA2FootprintDataModel();
                // An explicit footprint vault GUID wins; otherwise the component vault GUID is
                // used only when a footprint revision GUID exists, and otherwise the value stays
                // null.
                string vaultGuid = comp.FootprintVaultGUID ??
                    (!string.IsNullOrEmpty(comp.FootprintItemRevisionGUID) ? comp.VaultGUID : null);
                footprintDataModel.SetVaultGUID(vaultGuid);
                footprintDataModel.SetItemGUID(comp.FootprintItemGUID);
                footprintDataModel.SetItemRevisionGUID(comp.FootprintItemRevisionGUID);
                footprintDataModel.SetLibraryName(comp.SourceFootprintLibrary);
                footprintDataModel.SetName(comp.FootprintName);
                footprintDataModel.SetDescription(comp.FootprintDescription);

                MBA2ComponentDataModel componentDataModel = new MBA2ComponentDataModel();
                // With null Parameters, ParameterList stays unset instead of becoming an empty
                // list.
                if (comp.Parameters != null)
                {
                    MBAParameterList pl = new MBAParameterList();
                    foreach (var item in comp.Parameters)
                    {
                        pl.Add(new MBAParameter(item.Name, item.Value));
                    }
                    componentDataModel.ParameterList = pl;
                }

                componentDataModel.SetPCBParams(pcbDataModel);
                componentDataModel.SetFootprint(footprintDataModel);

                componentModels.Add(componentDataModel);
            }
            return new MBA2ArrayList(componentModels);
        }

        public string GetPartID()
        {
            return this.InternalUID.ToString();
        }

        public MBoardComponent GetComponent(int componentInternalUID)
        {
            foreach (MBoardComponent comp in this.Components)
            {
                if (comp.InternalUID == componentInternalUID)
                {
                    return comp;
                }
            }
            return null;
        }

        public List<CSharpPlugin.Utils.Selection> GetSelectedComponents()
        {
            var selection = new List<CSharpPlugin.Utils.Selection>();
            foreach (MBoardComponent cmp in this.Components)
            {
                if (cmp.IsSelected)
                {
                    CSharpPlugin.Utils.Selection listItem = new CSharpPlugin.Utils.Selection();
                    listItem.TypeOfSelection = CSharpPlugin.Utils.Selection.SelectionType.COMPONENT;
                    listItem.SuperassemblyUID = this.InternalUID;
                    listItem.ComponentUID = cmp.InternalUID;
                    selection.Add(listItem);
                }
            }
            return selection;
        }

        public string GetName()
        {
            // Examples: designator "A1" and title "Main" give "A1 - Main (x.PcbDoc)"; with neither
            // given, only the design file name is returned.
            string title = String.Empty;
            if (!String.IsNullOrWhiteSpace(this.PCBDesignator))
            {
                title += this.PCBDesignator;
            }
            if (!String.IsNullOrWhiteSpace(this.PCBTitle))
            {
                if (!String.IsNullOrEmpty(title))
                {
                    title += " - ";
                }
                title += this.PCBTitle;
            }
            if (!String.IsNullOrEmpty(title))
            {
                title = title + " (" + this.DesignFileName + ")";
            }
            else
            {
                title = this.DesignFileName;
            }
            return title;
        }

        public string GetParentDocumentPath()
        {
            return this.ParentDocumentPath;
        }
        public void SetParentDocumentPath(string argValue)
        {
            this.ParentDocumentPath = argValue;
        }

        public int GetInternalUID()
        {
            return this.InternalUID;
        }

        public bool GetIsLocked()
        {
            return this.IsLocked;
        }

        public bool GetIsVisible()
        {
            return this.IsVisible;
        }

        public bool GetIsTransparent()
        {
            return this.IsTransparent;
        }

        public string GetDesignFileName()
        {
            return this.DesignFileName;
        }

        public string GetPcbDesignator()
        {
            return this.PCBDesignator;
        }

        public string GetPcbTitle()
        {
            return this.PCBTitle;
        }

        public string GetParentUniqueID()
        {
            return this.ParentMBAUniqueID;
        }
        #endregion
    }
}
