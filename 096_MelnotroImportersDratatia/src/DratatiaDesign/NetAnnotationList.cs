/*
 * Gathers alternative names for the nets of a compiled project and writes the winners into the
 * project's annotation file. Callers queue objects with AddNetName and register multi-channel
 * sheets. They must call UpdateHandles before AnnotateNets, because only netNameList feeds the
 * passes. AnnotateNets compiles the project and runs a logical pass keyed by local net names, then
 * a physical pass per sheet and block keyed by room-specific global names. For each original name,
 * ApplyAnnotations picks one alias through NetNameComparer and records it.
 */
using System;
using System.Collections.Generic;
using Melnotro.Importers.Common.Utils;
using Melnotro.Importers.Dratatia.DratatiaDesign.Annotation;
using RT_CommonInterfaces;
using RT_PropertiesDataModel;
using Rt_Schematic;
using RT_Workspace;
using System.Linq;
using System.IO;

namespace Melnotro.Importers.Dratatia.DratatiaDesign
{
    /// <summary>
    /// One net name from the compiled design, together with the candidate aliases gathered for it.
    /// </summary>
    public class NetAnnotationItem
    {
        public string Name { get; }
        /// <summary>
        /// Set only when TryAddBlockAnnotation creates the item; items made by AddAnnotation keep
        /// it null.
        /// </summary>
        public string PhysicalRoomName { get; set; }

        /// <summary>
        /// Duplicates are kept, and insertion order does not matter because GetValue sorts.
        /// </summary>
        private List<(string Alias, TObjectId ObjectId)> aliases = new List<(string, TObjectId)>();

        public NetAnnotationItem(string name)
        {
            Name = name;
        }

        public void AddAlias(string alias, TObjectId objectId)
        {
            aliases.Add((alias, objectId));
        }

        /// <summary>
        /// Leaves the given alias as the only candidate, so GetValue must return it.
        /// </summary>
        public void ReplaceAlias(string alias, TObjectId objectId)
        {
            aliases.Clear();
            aliases.Add((alias, objectId));
        }

        /// <summary>
        /// Sorts in place and returns the first entry. For example, with ("N7", wire) and ("CLK",
        /// wire), CLK wins; a net-label alias would beat both. Every item gets an alias when it is
        /// created, so First never sees an empty list from this class.
        /// </summary>
        public string GetValue()
        {
            aliases.Sort(NetNameComparer.Instance);
            var maxNet = aliases.First();
            return maxNet.Alias;
        }
    }

    public class NetAnnotationList
    {
        /// <summary>
        /// Entries with resolved object handles; both annotation passes read this list.
        /// </summary>
        private List<(string Name, string Page, string Handle, TObjectId ObjectId)> netNameList =
            new List<(string Name, string Page, string Handle, TObjectId ObjectId)>();

        /// <summary>
        /// Queued objects whose handles are read later by UpdateHandles.
        /// </summary>
        private List<(string Name, string Page, ISch_GraphicalObject Object)> newNetNameList =
            new List<(string Name, string Page, ISch_GraphicalObject Object)>();

        /// <summary>
        /// Keyed by original net name with the default case-sensitive comparison.
        /// </summary>
        private Dictionary<string, NetAnnotationItem> annotations =
            new Dictionary<string, NetAnnotationItem>();

        private List<(string SchematicPage, string BlockName)> multiChannelList =
            new List<(string SchematicPage, string BlockName)>();

        public void AddMultiChannel(string pageName, string blockName)
        {
            multiChannelList.Add((pageName, blockName));
        }

        /// <summary>
        /// The first call for a name stores alias_block, e.g. alias DATA with block U1 becomes
        /// DATA_U1, and remembers U1. Later calls from the same block change nothing.
        /// </summary>
        public void TryAddBlockAnnotation(string originalName, string alias, string block, TObjectId objectId)
        {
            var hasAnnotation = annotations.TryGetValue(originalName, out var item);
            if (!hasAnnotation)
            {
                item = new NetAnnotationItem(originalName);
                annotations.Add(originalName, item);

                var blockAlias = $"{alias}_{block}";
                item.AddAlias(blockAlias, objectId);
                item.PhysicalRoomName = block;
            }
            else
            {
                // An item from AddAnnotation has no room, so this leaves it as it is. A different
                // block drops the suffix: DATA_U1 seen again from U2 becomes plain DATA.
                if (!string.IsNullOrEmpty(item.PhysicalRoomName) && (item.PhysicalRoomName != block))
                {
                    // we need to change alias because of block mismatch
                    item.ReplaceAlias(alias, objectId);
                }
            }
        }

        /// <summary>
        /// Empty or null names are ignored, e.g. when no compiled net name was found. Repeated
        /// calls for one name collect several candidates.
        /// </summary>
        public void AddAnnotation(string originalName, string alias, TObjectId objectId)
        {
            if (string.IsNullOrEmpty(originalName) || string.IsNullOrEmpty(alias))
            {
                return;
            }

            var hasAnnotation = annotations.TryGetValue(originalName, out var item);
            if (!hasAnnotation)
            {
                item = new NetAnnotationItem(originalName);
                annotations.Add(originalName, item);
            }

            item.AddAlias(alias, objectId);
        }


        /// <summary>
        /// Only the object is kept here; its handle is read in UpdateHandles.
        /// </summary>
        public void AddNetName(string pageName, string netName, ISch_GraphicalObject netObject)
        {
            newNetNameList.Add((netName, pageName, netObject));
        }

        /// <summary>
        /// Objects with an empty handle are dropped. Repeated calls append to netNameList and empty
        /// the queue.
        /// </summary>
        public void UpdateHandles()
        {
            foreach (var netEnum in newNetNameList)
            {
                var objectHandle = netEnum.Object.GetState_Handle();
                if (!string.IsNullOrEmpty(objectHandle))
                {
                    netNameList.Add((netEnum.Name, netEnum.Page, objectHandle, netEnum.Object.GetState_ObjectId()));
                }
            }

            newNetNameList.Clear();
        }

        /// <summary>
        /// Nothing is written when there are no annotations or no manager. Items are visited in
        /// name order, and a record is written only when the winning alias differs from the
        /// original name other than in letter case.
        /// </summary>
        private void ApplyAnnotations(IProject fProject)
        {
            if (annotations.Count > 0)
            {
                var annotationManager = fProject.DM_GetAnnotationManager();
                if (annotationManager == null)
                {
                    return;
                }

                annotationManager.EnsureAnnotationFileExists(fProject.DM_ProjectFullPath());
                foreach (var item in annotations.Values.OrderBy(static x => x.Name))
                {
                    var value = item.GetValue();
                    if (!string.Equals(item.Name, value, StringComparison.OrdinalIgnoreCase))
                    {
                        annotationManager.UpdateNetRecord(item.Name, value);
                    }
                }

                annotationManager.SaveToAnnotationFile(fProject.DM_ProjectFullPath());
                fProject.DM_SetModified();
                ImporterUtil.SaveAnnotationDocument(fProject);
            }
        }


        /// <summary>
        /// For each entry on this page, the net is looked up in the given room. A global name that
        /// differs, ignoring case, is recorded through TryAddBlockAnnotation.
        /// </summary>
        private void AnnotatePhysicalNetsPage(IDocument flattened, string pageName, string blockName)
        {
            foreach (var netEntry in netNameList)
            {
                if (pageName == netEntry.Page)
                {
#pragma warning disable IDE0039 // Use local function
                    var objectHandle = netEntry.Handle;
#pragma warning restore IDE0039 // Use local function
                    var props = flattened.DM_GetNetPropertiesForSpecificRoom(objectHandle, blockName);
                    if (props != null)
                    {
                        var physicalName = props.GetGlobalName();
                        if (!string.Equals(physicalName, netEntry.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            TryAddBlockAnnotation(physicalName, netEntry.Name, blockName, netEntry.ObjectId);
                        }
                    }
                }
            }
        }

        private void AnnotatePhysicalNets(IDocument flattened)
        {
            foreach (var multiChannelSheet in multiChannelList)
            {
                // Only the file name without extension is compared with each entry's page; e.g. a
                // path ending Sheet1.SchDoc matches page Sheet1.
                var pageName = Path.GetFileNameWithoutExtension(multiChannelSheet.SchematicPage);
                AnnotatePhysicalNetsPage(flattened.DM_Project().DM_DocumentFlattened(), pageName, multiChannelSheet.BlockName);
            }
        }

        /// <summary>
        /// Returns the first name reported for the object, or null when there are none, which
        /// AddAnnotation then skips.
        /// </summary>
        private string GetObjectNetName(string handle, IDocument flattened)
        {
            var netNames = flattened.DM_GetNetNamesForObject(handle);
            if (netNames != null && netNames.GetCount() > 0)
            {
                return netNames.GetItem(0);
            }

            return null;
        }

        private void AnnotateLogicalNets(IDocument flattened)
        {
            for (int i = 0; i < netNameList.Count; i++)
            {
                string original = null;
#pragma warning disable IDE0039 // Use local function
                var objectHandle = netNameList[i].Handle;
#pragma warning restore IDE0039 // Use local function
                // When the net has properties, its local name is the key; otherwise the first net
                // name of the object is used.
                var props = flattened.DM_GetNetProperties(objectHandle);
                if (props != null)
                {
                    original = props.GetLocalName();
                }
                else
                {
                    original = GetObjectNetName(objectHandle, flattened);
                }

                AddAnnotation(original, netNameList[i].Name, netNameList[i].ObjectId);
            }
        }

        public void AnnotateNets(IProject project)
        {
            // A full compile first, so that the flattened document reflects the current design
            // before handles are looked up.
            project.DM_MainCompile(TCompileMode.CM_Full, null, true, false);
            var documentFlattened = project.DM_DocumentFlattened();
            if (documentFlattened == null)
            {
                return;
            }

            // The logical pass runs first, so for a name both passes share, its item has no room
            // and the physical pass leaves it unchanged.
            AnnotateLogicalNets(documentFlattened);
            AnnotatePhysicalNets(documentFlattened);
            ApplyAnnotations(project);
        }
    }
}
