/*
 * Snapshots of document state used by undoable operations. PlacementsCollection maps part or
 * component UIDs to transform matrices. It can compare two snapshots, keep only changed entries,
 * and serialize entries for viewer commands. PlacementsHybridCollection pairs a parts snapshot
 * with an optional components snapshot for one edited part. TransparencyCollection and
 * VisibilitiesCollection record per-part and per-component flags of every superassembly so they
 * can be written back later: transparency through the tree view and only where it changed,
 * visibility straight into the data model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CSharpPlugin.Utils;
using SharpDX;

using CSharpPlugin;
using CSharpPlugin.DocumentPanel;
using CSharpPlugin.Export.TreeViewPanel;

namespace CSharpPlugin.Operations
{
    /// <summary>
    /// Owners tells whether the keys are part UIDs or component UIDs; component UIDs belong to
    /// PartUIDForComponentsOwning.
    /// </summary>
    public class PlacementsCollection
    {
        public enum TransformsOwners
        {
            Parts,
            Components
        };

        public Dictionary<int, Matrix> Placements { get; private set; }
        public TransformsOwners Owners { get; private set; }
        public int PartUIDForComponentsOwning { get; private set; }

        public PlacementsCollection(TransformsOwners transformsOwners, int partUIDForComponentsOwning = -1)
        {
            Placements = new Dictionary<int, Matrix>();
            PartUIDForComponentsOwning = partUIDForComponentsOwning;
            Owners = transformsOwners;
        }

        /// <summary>
        /// Equal only when both hold the same key set and each matrix matches exactly via
        /// Matrix.Equals; the count test plus the key lookups rule out extra keys on either side.
        /// </summary>
        public bool IsEquals(PlacementsCollection equalsTo)
        {
            if (Placements.Count != equalsTo.Placements.Count)
                return false;

            foreach (int partUID in Placements.Keys)
            {
                if (!equalsTo.Placements.ContainsKey(partUID))
                    return false;

                if (!Placements[partUID].Equals(equalsTo.Placements[partUID]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Every key here must also exist in diffsWith, or the indexer throws KeyNotFoundException;
        /// keys found only in diffsWith are ignored. Example: {1:A, 2:B} against {1:A, 2:C} gives
        /// {2:B}.
        /// </summary>
        public PlacementsCollection ExtractDiffs(PlacementsCollection diffsWith)
        {
            PlacementsCollection result = new PlacementsCollection(this.Owners, this.PartUIDForComponentsOwning);

            foreach (int partUID in Placements.Keys)
                if (!Placements[partUID].Equals(diffsWith.Placements[partUID]))
                    result.Placements.Add(partUID, Placements[partUID]);

            return result;
        }

        /// <summary>
        /// Each entry becomes '?' + owner tag + '| ' + UID + '|' + matrix text, concatenated in
        /// dictionary order; an empty collection yields an empty string. Example: owner part 7 with
        /// key 12 gives '?Comp|7| 12|' followed by the matrix text, and a parts collection gives
        /// '?Part| 12|' followed by the matrix text.
        /// </summary>
        public string AsString()
        {
            string intro = (Owners == TransformsOwners.Parts) ? "Part" : ("Comp|" + PartUIDForComponentsOwning.ToString());
            string placementsText = "";

            foreach (int partUID in Placements.Keys)
            {
                Matrix matrix = Placements[partUID];
                placementsText += "?" + intro + "| " + partUID.ToString() + "|" + matrix.AsString();
            }
                
            return placementsText;
        }
    }

    /// <summary>
    /// Pairs the placements of all parts with the component placements of at most one edited part.
    /// </summary>
    public class PlacementsHybridCollection
    {
        public PlacementsCollection PartsPlacements { get; private set; }
        public PlacementsCollection ComponentsPlacements { get; private set; }  // Can be null

        public PlacementsHybridCollection(DocumentViewInstance documentViewInstance, int editingPartUID)
        {
            PartsPlacements = documentViewInstance.Document.GetPartsPlacements();
            // An editingPartUID of -1 means no part is being edited, so the component half is
            // null.
            ComponentsPlacements = editingPartUID == -1 ? null : documentViewInstance.Document.FindPart(editingPartUID).GetComponentsPlacements();
        }

        public PlacementsHybridCollection(PlacementsCollection partsPlacements, PlacementsCollection componentsPlacements)
        {
            PartsPlacements = partsPlacements;
            ComponentsPlacements = componentsPlacements;
        }

        /// <summary>
        /// Component placements are compared when both sides have them; when either side has none,
        /// the other must have none too.
        /// </summary>
        public bool IsEquals(PlacementsHybridCollection equalsTo)
        {
            if (!PartsPlacements.IsEquals(equalsTo.PartsPlacements))
                return false;

            // Example: one side null and the other non-null gives false; both null gives true.
            if (ComponentsPlacements == null || equalsTo.ComponentsPlacements == null)
                return ComponentsPlacements == equalsTo.ComponentsPlacements;

            if (!ComponentsPlacements.IsEquals(equalsTo.ComponentsPlacements))
                return false;

            return true;
        }

        /// <summary>
        /// Component diffs are kept only when both sides have component placements; otherwise that
        /// half is null.
        /// </summary>
        public PlacementsHybridCollection ExtractDiffs(PlacementsHybridCollection diffsWith)
        {
            PlacementsCollection partsPlacements = PartsPlacements.ExtractDiffs(diffsWith.PartsPlacements);
            PlacementsCollection componentsPlacements = null;

            if (ComponentsPlacements != null && diffsWith.ComponentsPlacements != null)
                componentsPlacements = ComponentsPlacements.ExtractDiffs(diffsWith.ComponentsPlacements);

            return new PlacementsHybridCollection(partsPlacements, componentsPlacements);
        }

        public string AsString()
        {
            string placementsText = PartsPlacements.AsString();

            // Part entries come first, then component entries; every entry starts with '?', so the
            // two halves join without a separator.
            if (ComponentsPlacements != null)
                placementsText += ComponentsPlacements.AsString();

            return placementsText;
        }
    }

    /// <summary>
    /// Snapshot of transparency flags keyed by part InternalUID, each with its components' flags
    /// keyed by component InternalUID; duplicate UIDs make Dictionary.Add throw.
    /// </summary>
    public class TransparencyCollection
    {
        public class PartTransparency
        {
            public bool IsPartTransparent { get; set; }
            public Dictionary<int, bool> Components { get; set; }
        }
        public Dictionary<int, PartTransparency> Transparencies { get; private set; }

        public TransparencyCollection(Document document)
        {
            Transparencies = new Dictionary<int, PartTransparency>();

            foreach (RT_MBA.DataModel.IMBA_PartDataModel dataModelBase in document.GetState_DataModel().GetSuperAssembliesList())
            {
                PCBLoad.PartDesignData partDesignData = dataModelBase as PCBLoad.PartDesignData;

                PartTransparency partTransparency = new PartTransparency();
                partTransparency.IsPartTransparent = partDesignData.IsTransparent;
                partTransparency.Components = new Dictionary<int, bool>();

                foreach (PCBLoad.MBoardComponent component in partDesignData.Components)
                    partTransparency.Components.Add(component.InternalUID, component.IsTransparent);

                Transparencies.Add(partDesignData.InternalUID, partTransparency);
            }
        }

        /// <summary>
        /// Only parts and components present in both this snapshot and oldState are considered.
        /// Only flags that differ are set, and each is set on the matching tree view item rather
        /// than on the data model.
        /// </summary>
        public void ApplyToDocument(Document document, TransparencyCollection oldState)
        {
            foreach (int partIUID in Transparencies.Keys)
            {
                if (oldState.Transparencies.ContainsKey(partIUID))
                {
                    TransparencyCollection.PartTransparency newPartTransparency = Transparencies[partIUID];
                    TransparencyCollection.PartTransparency oldPartTransparency = oldState.Transparencies[partIUID];

                    // The part's tree item is looked up as a PCBBoard first, then as a Stepfile.
                    DocumentTreeItemBase documentTreeItemBase = document.DocumentViewInstance.TreeViewPanelDataContext.FindRecursiveChild(partIUID, TreeViewPanelItem.Type.PCBBoard);
                    if (documentTreeItemBase == null)
                        documentTreeItemBase = document.DocumentViewInstance.TreeViewPanelDataContext.FindRecursiveChild(partIUID, TreeViewPanelItem.Type.Stepfile);
                    if (newPartTransparency.IsPartTransparent != oldPartTransparency.IsPartTransparent)
                        documentTreeItemBase.IsTransparent = newPartTransparency.IsPartTransparent;

                    foreach (int componentIUID in newPartTransparency.Components.Keys)
                        if (oldPartTransparency.Components.ContainsKey(componentIUID))
                        {
                            bool oldComponentTransparent = oldPartTransparency.Components[componentIUID];
                            bool newComponentTransparent = newPartTransparency.Components[componentIUID];

                            if (newComponentTransparent != oldComponentTransparent)
                                documentTreeItemBase.FindRecursiveChild(componentIUID, TreeViewPanelItem.Type.Component).IsTransparent = newComponentTransparent;
                        }
                }
            }
        }
    }

    public class VisibilitiesCollection
    {
        public class PartVisibility
        {
            public bool IsPartVisible { get; set; }
            public Dictionary<int, bool> Components { get; set; }
        }
        public Dictionary<int, PartVisibility> Visibilities { get; private set; }

        /// <summary>
        /// Captures IsVisible for every superassembly and for each of its components, keyed by
        /// InternalUID.
        /// </summary>
        public VisibilitiesCollection(Document document)
        {
            Visibilities = new Dictionary<int, PartVisibility>();

            foreach (RT_MBA.DataModel.IMBA_PartDataModel dataModelBase in document.GetState_DataModel().GetSuperAssembliesList())
            {
                PCBLoad.PartDesignData partDesignData = dataModelBase as PCBLoad.PartDesignData;

                PartVisibility partVisibility = new PartVisibility();
                partVisibility.IsPartVisible = partDesignData.IsVisible;
                partVisibility.Components = new Dictionary<int, bool>();

                foreach (PCBLoad.MBoardComponent component in partDesignData.Components)
                    partVisibility.Components.Add(component.InternalUID, component.IsVisible);

                Visibilities.Add(partDesignData.InternalUID, partVisibility);
            }
        }

        /// <summary>
        /// Writes every flag straight to the data model; every current part and component UID must
        /// be in the snapshot, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        public void ApplyToDocument(Document document)
        {
            foreach (RT_MBA.DataModel.IMBA_PartDataModel dataModelBase in document.GetState_DataModel().GetSuperAssembliesList())
            {
                PCBLoad.PartDesignData partDesignData = dataModelBase as PCBLoad.PartDesignData;

                PartVisibility partVisibility = Visibilities[partDesignData.InternalUID];
                partDesignData.IsVisible = partVisibility.IsPartVisible;

                foreach (PCBLoad.MBoardComponent component in partDesignData.Components)
                    component.IsVisible = partVisibility.Components[component.InternalUID];
            }
        }
    }
}
