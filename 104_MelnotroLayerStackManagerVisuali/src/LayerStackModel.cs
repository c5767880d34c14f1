using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Melnotro.LayerStackManager.Abstractions.Objects;
using HelixToolkit.Wpf;

namespace Melnotro.LayerStackManager.Visualization;

/// <summary>Encapsulates a 3D visual model of a layer stack</summary>
internal class LayerStackModel : BaseVisualModel
{
    /// <summary>
    /// Owned by the caller; Stackup is read through it on every call, so a replaced stackup is
    /// picked up on the next Rebuild.
    /// </summary>
    private readonly IStackupDocument stackupDocument;
    /// <summary>
    /// Reused across updates: UpdateSelection removes it from Children and re-adds it, so only one
    /// selection box is ever present.
    /// </summary>
    private BoxVisual3D selectionBox = new BoxVisual3D
    {
        Material = MaterialFactory.GetMaterial("SelectionBox"),
        BackMaterial = null
    };
    public IStackup Stackup => stackupDocument.Stackup;
    public double Length { get; private set; }
    public double Width { get; private set; }
    public double Height { get; private set; }
    public bool ShowOnlySelectedSubStack { get; set; }
    public bool ShowSelectionBox { get; set; }
    public bool AddSpaceBetweenSubStacks { get; set; }
    public bool AddSpaceBetweenLayers { get; set; }
    public bool UseRealLayerHeight { get; set; }
    public bool CreateStraightConductors { get; set; }
    public bool ShowLayerNames { get; set; }
    public ILayerStack SelectedSubStack { get; set; }
    public IBranchSection SelectedBranchSection { get; set; }

    private List<SubStackModel> subStackModels = new List<SubStackModel>();

    public LayerStackModel(IStackupDocument stackupDocument)
    {
        this.stackupDocument = stackupDocument;

        ShowSelectionBox = true;
        ShowOnlySelectedSubStack = true;
        ShowLayerNames = true;
    }
    /// <summary>
    /// Groups the SubStackModels by branch sections. Each group is keyed by the BranchSectionId of the section that the substack belongs to,
    /// and the list of SubStackModels in that section.
    /// </summary>
    /// <param name="returnOnlyActiveBranchSubstacks">If true, the method will only return the substacks that belong to the currently selected branch section. If false, it will return all substacks.</param>
    private Dictionary<Guid, List<SubStackModel>> GroupSubStackModelsBySections(bool returnOnlyActiveBranchSubstacks = true)
    {
        // Null when filtering is off or no branch section is selected; a null id lets every
        // substack that has any branch section through.
        var selectedBranchId = returnOnlyActiveBranchSubstacks ? SelectedBranchSection?.BranchSectionId.BranchId : null;
        var substackGroups = new Dictionary<Guid, List<SubStackModel>>();
        foreach (var substackModel in subStackModels)
        {
            var sections = Utils.GetBranchSectionsForSubstack(Stackup, substackModel.SubStack.Id).ToList();
            var branchIds = sections.Select(s => s.BranchSectionId.BranchId).Distinct().ToList();
            if (branchIds.Count == 0) continue; // Skip if the substack doesn't belong to any branch section
            if (selectedBranchId.HasValue && !branchIds.Contains(selectedBranchId.Value)) continue; // Skip if none of the branches of the substack match the selected branch section branch
            // Groups are keyed by the first section's id, so substacks that share that first
            // section end up side by side in one group.
            var key = sections[0].BranchSectionId.Id; // Use the first section as the key since all sections in a substack should have the same branch ID (they can differ in their BranchSectionId.Id)
            if (!substackGroups.TryGetValue(key, out List<SubStackModel> group))
            {
                group = new List<SubStackModel>();
                substackGroups.Add(key, group);
            }
            group.Add(substackModel);
        }
        return substackGroups;
    }
    public override void Rebuild()
    {
        Children.Clear();

        subStackModels.Clear();

        // Substacks come in branch-section order; the dictionary returned by the grouping keeps
        // that order in practice, and it drives the layout along Y.
        var orderedSubstacks = Utils.GetSubstacksOrderedByBranchSections(Stackup);
        foreach (var subStack in orderedSubstacks)
        {
            var subStackModel = new SubStackModel(stackupDocument, subStack);
            subStackModels.Add(subStackModel);
            RebuildSubStack(subStackModel);
        }

        // Update clears Children again and re-adds the substacks at their new positions, so the
        // Clear above only matters if Update throws.
        Update();//Refresh layout
    }
    public void AnimateDrills()
    {
        foreach (var subStackModel in subStackModels)
        {
            foreach (var drillModel in subStackModel.DrillModels)
            {
                drillModel.StartRotationAnimation(3, 10);
            }
        }
    }
    private SubStackModel GetSubStackModelById(Guid id)
    {
        // Returns null for an unknown id; callers either check for null or pass it on to the
        // overload that ignores null.
        return subStackModels.Where(s => s.SubStack.Id.Equals(id)).FirstOrDefault();
    }
    public void RebuildSubStack(ILayerStack subStack)
    {
        RebuildSubStack(GetSubStackModelById(subStack.Id));
    }

    /// <summary>Rebuild a substack model to reflect the latest changes in the stackup</summary>
    public void RebuildSubStack(SubStackModel subStackModel)
    {
        if (subStackModel == null) return;
        // Every substack is built with a 1:1 ratio and the current display flags before geometry
        // is generated, so flags changed after this take effect only on the next rebuild.
        subStackModel.LengthToHeightRatio = 1;
        subStackModel.AddSpaceBetweenLayers = AddSpaceBetweenLayers; 
        subStackModel.UseRealLayerHeight = UseRealLayerHeight;
        subStackModel.CreateStraightConductors = CreateStraightConductors;
        subStackModel.ShowSubStackName = true;//It is always created, but only visible if ShowOnlySelectedSubStack is true
        subStackModel.ShowLayerNames = true;//It is always created, but only visible when ShowLayerNames is true
        subStackModel.Rebuild();
        // Captions are rebuilt with the substack, so their visibility has to be reapplied here,
        // not just in Update.
        UpdateSubStackCaptionVisibility(subStackModel);
    }
    public void Update()
    {
        // Positions come first because UpdateSelection reads Width, Height and each substack's
        // Transform, which are set here.
        UpdateSubStackPositions();
        UpdateSelection();
        UpdateSubStackCaptionVisibility();
        UpdateLayerCaptionsText();
    }
    private void UpdateSubStackPositions()
    {
        double soWidth = 0;
        double soLength = 0;
        double soHeight = 0;
        double dy = 0;

        // Every visible model is re-added below; a substack that is filtered out simply stays out
        // of Children.
        Children.Clear();

        // In single-substack mode the transform is reset, so the selected substack is shown at
        // the origin regardless of the last grouped layout.
        if (ShowOnlySelectedSubStack)
        {
            if (SelectedSubStack != null)
            {
                var subStackModel = GetSubStackModelById(SelectedSubStack.Id);
                if (subStackModel != null)
                {
                    soWidth = subStackModel.Width;
                    soLength = subStackModel.Length;
                    soHeight = subStackModel.Height;
                    subStackModel.Transform = Transform3D.Identity;
                }

                foreach (var subStack in subStackModels)
                {
                    if (SelectedSubStack.Id.Equals(subStack.SubStack.Id))
                        Children.Add(subStack);
                }
            }
        }
        else
        {
            CalculateSize(out soWidth, out soLength, out soHeight);
            if (AddSpaceBetweenSubStacks)
            {
                int count = subStackModels.Count();
                if (count > 1)
                {
                    // The gap is a tenth of the average substack length. Example: total length 30
                    // over 3 substacks gives dy = 1, and the length grows by 2, to 32.
                    dy = soLength / count * 0.1;
                    soLength += dy * (count - 1);
                }
            }

            var groups = GroupSubStackModelsBySections();
            // Groups are laid end to end along Y from -L/2, each centred on its own longest
            // member. Z is raised by half the height so the stack sits above the origin plane.
            var currentY = -soLength * 0.5;
            foreach (var g in groups)
            {
                // All substacks in a group share one transform, so they overlap at the group's
                // centre instead of being spread out.
                var gMaxLength = g.Value.Max(s => s.Length);
                Transform3DGroup t = Utils.GetTransform(new Vector3D(0, currentY + gMaxLength * 0.5, soHeight * 0.5));
                currentY += gMaxLength + dy;
                // Move the substacks in the group to the new position to the current Y position while maintaining their relative positions within the group
                foreach (var subStackModel in g.Value)
                {
                    subStackModel.Transform = t;
                    Children.Add(subStackModel);
                }
            }
        }

        Width = soWidth;
        Length = soLength;
        Height = soHeight;
    }
    private void UpdateSubStackCaptionVisibility()
    {
        foreach (var subStackModel in subStackModels)
        {
            UpdateSubStackCaptionVisibility(subStackModel);
        }
    }
    private void UpdateSubStackCaptionVisibility(SubStackModel subStackModel)
    {
        // Layer captions show only in single-substack mode, and only on the selected substack,
        // when ShowLayerNames is set.
        var showCaption = ShowLayerNames && ShowOnlySelectedSubStack && SelectedSubStack != null && SelectedSubStack.Id.Equals(subStackModel.SubStack.Id);
        subStackModel.MakeLayerCaptionsVisible(showCaption);
    }
    public void UpdateLayerCaptionsText()
    {
        foreach (var subStackModel in subStackModels)
        {
            subStackModel.UpdateLayerCaptionsText();
        }
    }
    /// <summary>Get the width, length, and height of the entire layer stack</summary>
    private void CalculateSize(out double width, out double length, out double height)
    {
        // Uses the same branch filter as the layout, so the size covers only the groups that are
        // actually shown.
        var groups = GroupSubStackModelsBySections();
        width = 0;
        length = 0;
        height = 0;
        foreach (var group in groups)
        {
            width = Math.Max(width, group.Value.Max(s => s.Width));
            height = Math.Max(height, group.Value.Max(s => s.Height));
            // Groups are stacked along Y, so lengths add up while width and height take the
            // maximum.
            length += group.Value.Max(s => s.Length);
        }
    }
    private void UpdateSelection()
    {
        Children.Remove(selectionBox);
        SubStackModel subStackModel = null;

        if (SelectedSubStack != null)
        {
            subStackModel = GetSubStackModelById(SelectedSubStack.Id);
        }

        // The box is useful only when several substacks are on screen at once; in single-substack
        // mode it is never added.
        if (!ShowSelectionBox || subStackModel == null || ShowOnlySelectedSubStack || subStackModels.Count < 2) return;

        // Only the Y of the substack's transformed origin is used; the box is centred on X and Z
        // at zero. It spans the whole stack's width and height, scaled 5% so it encloses the
        // geometry.
        var transformedLocation = subStackModel.Transform.Transform(new Point3D(0, 0, 0));
        var scale = 1.05;

        selectionBox.Center = new Point3D(0, transformedLocation.Y, 0);
        selectionBox.Length = subStackModel.Length * scale;
        selectionBox.Width = Width * scale;
        selectionBox.Height = Height * scale;
        Children.Add(selectionBox);
    }
}
