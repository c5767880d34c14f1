/*
 * Builds and keeps in sync WPF tree-list rows for a fabrication output dialog: categories holding
 * layer, drill-pair and board-profile rows, each with an editable file-name cell and plot and
 * mirror checkboxes backed by an IGerberSettingsRepository. Cell positions shift with the count of
 * extra embedded-board columns, so CalcPlotColumnIndex and CalcMirrorColumnIndex locate the
 * checkboxes. A row checkbox writes the repository and calls UpdateCategoriesState, which derives
 * tri-state category checkboxes; a category checkbox calls UpdateCategoryChildren to push its
 * value down, and the static isUpdating flag stops the two feeding each other. Names are stored
 * only after uniqueness and extension checks, and a name equal to its default is stored empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Melnotro.Common.Dialogs.FabricationDialog.Converters;
using Melnotro.Common.Dialogs.FabricationDialog.Helpers;
using Melnotro.Common.Dialogs.FabricationDialog.Repositories;
using Melnotro.Common.Dialogs.FabricationDialog.ViewModels;
using Melnotro.Common.Dialogs.Properties;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.AutoComplete;
using Melnotro.Controls.Wpf.Events;
using Melnotro.Controls.Wpf.Helpers;
using Melnotro.Edp.Classes.DataHelpers;
using Melnotro.PCB.Dialogs.FabricationDialog.Views;
using Melnotro.PCB.Dialogs.Properties;
using Melnotro.Pcb.Common.Helpers;
using Basic;
using Messaging;
using PCB;
using CheckBox = Melnotro.Controls.Wpf.CheckBox;
using Grid = System.Windows.Controls.Grid;

namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// All members are static, so every tree built through this class shares the same category maps
    /// and the same isUpdating flag, and the row handlers close over the repository and result
    /// collection they were built with rather than over any instance state.
    /// </summary>
    public static class TreeListDataHelper
    {
        /// <summary>
        /// Index of the plot checkbox cell when there are zero or one extra columns: cell 0 is the
        /// file name, cell 1 the layer or board name, cell 2 plot. CalcPlotColumnIndex adds to it
        /// for each extra column beyond the first.
        /// </summary>
        private const int PlotColumnIndex = 2;
        /// <summary>
        /// Index of the mirror checkbox cell under the same layout, one past the plot cell;
        /// CalcMirrorColumnIndex shifts it the same way.
        /// </summary>
        private const int MirrorColumnIndex = 3;
        /// <summary>
        /// Shown in an extra-column cell when the board returns a null or empty name for the layer,
        /// so the cell is never blank.
        /// </summary>
        private const string NoLayerName = "--------";
        /// <summary>
        /// The aperture table is padded with empty rows until it holds at least this many rows.
        /// </summary>
        private const int MinRowCount = 3;
        /// <summary>
        /// Set while UpdateCategoryChildren pushes a value down to child checkboxes; each child
        /// handler then calls UpdateCategoriesState, which returns at once while this is true
        /// instead of re-deriving categories from a half-updated tree.
        /// </summary>
        private static bool isUpdating;

        /// <summary>
        /// Maps each group that gets a top-level category to its localized display name. The
        /// display name doubles as the category key: rows are found by comparing
        /// TreeViewControlCategory.Category to these strings, and GetLayerGroupByCategory reverses
        /// the lookup. Group types absent here, such as lgtLayerClass, get no default category and
        /// their layers are left out of the tree.
        /// </summary>
        private static Dictionary<TLayerGroupType, string> categories = new Dictionary<TLayerGroupType, string>
        {
            { TLayerGroupType.lgtBoardOutline, Resource.FabricationDialog_BoardOutline },
            { TLayerGroupType.lgtCopperLayers, Resource.FabricationDialog_CooperLayers },
            { TLayerGroupType.lgtSilkscreen, Resource.FabricationDialog_Silkscreen },
            { TLayerGroupType.lgtSolderMask, Resource.FabricationDialog_SolderMask },
            { TLayerGroupType.lgtPasteMask, Resource.FabricationDialog_PasteMask },
            { TLayerGroupType.lgtMechanicalLayers, Resource.FabricationDialog_MechanicalLayers },
            { TLayerGroupType.lgtViaStructures, Resource.FabricationDialog_IPC4761ViaTypeFeatures },
            { TLayerGroupType.lgtOtherLayers, Resource.FabricationDialog_OtherLayers },
            { TLayerGroupType.lgtCustomLayers, Resource.FabricationDialog_CustomLayers },
            { TLayerGroupType.lgtDrills, Resource.FabricationDialog_Drills },
            { TLayerGroupType.lgtDrillDrawing, global::Melnotro.Common.Dialogs.Properties.Resources.FabricationDialog_Drill_drawing },
            { TLayerGroupType.lgtDrillGuide, global::Melnotro.Common.Dialogs.Properties.Resources.FabricationDialog_Drill_guide },
            { TLayerGroupType.lgtAll, Resource.FabricationDialog_All_Plots },
        };

        /// <summary>
        /// Display names for the subcategories added under Drills by PopulateDrillSubcategories;
        /// drill kinds missing from this map are skipped there.
        /// </summary>
        private static Dictionary<DrillFileKinds, string> subCategories = new Dictionary<DrillFileKinds, string>
        {
            { DrillFileKinds.gfkNPTH, global::Melnotro.Common.Dialogs.Properties.Resources.TreeListDataHelper_subCategories_Non_plated_through_hole_drills },
            { DrillFileKinds.gfkPTH, global::Melnotro.Common.Dialogs.Properties.Resources.TreeListDataHelper_subCategories_Plated_through_hole_drills },
            { DrillFileKinds.gfkBlindViaHoles, global::Melnotro.Common.Dialogs.Properties.Resources.TreeListDataHelper_subCategories_Plated_blind_and_burried_vias },
            { DrillFileKinds.gfkMicroVias, global::Melnotro.Common.Dialogs.Properties.Resources.TreeListDataHelper_subCategories_Micro_Via_drills },
            { DrillFileKinds.gfkBackDrills, global::Melnotro.Common.Dialogs.Properties.Resources.TreeListDataHelper_subCategories_Back_drilling },
        };

        /// <summary>
        /// Returns a checkbox as a plain object so it can be placed directly as a cell Value or a
        /// column Header. A null isChecked gives the indeterminate state, which category checkboxes
        /// start in.
        /// </summary>
        public static object CreateCheckedContent(
            bool? isChecked,
            RoutedEventHandler onChecked = null,
            Visibility visibility = Visibility.Visible,
            HorizontalAlignment horizontalAlignment = HorizontalAlignment.Center,
            Thickness? margin = null)
        {
            // IsChecked is set in the initializer, before any handler is attached, so the starting
            // value never invokes onChecked.
            var content = new CheckBox
            {
                HorizontalAlignment = horizontalAlignment,
                VerticalAlignment = VerticalAlignment.Center,
                IsChecked = isChecked
            };

            // The same handler is subscribed to both Checked and Unchecked, so it runs on every
            // change to true or to false; nothing is subscribed for the indeterminate state, so
            // setting IsChecked to null runs no handler.
            if (onChecked != null)
            {
                content.Checked += onChecked;
                content.Unchecked += onChecked;
            }

            // Visibility is applied after the handlers are attached; changing it does not raise
            // Checked or Unchecked.
            content.Visibility = visibility;

            // With no margin given, the control keeps its own default margin.
            if (margin != null)
            {
                content.Margin = (Thickness)margin;
            }

            // Callers cast the returned value back to CheckBox when reading or setting the state,
            // so anything placed in a checkbox cell must be created here.
            return content;
        }

        /// <summary>
        /// Builds a name cell as two overlapping controls in one panel: a text block that shows
        /// content.BindValue and a hidden FileEditor bound two-way to the same value. Clicking the
        /// text swaps to the editor; losing focus swaps back and restores the earlier name if
        /// ValidateNewLayerName rejects the new one. The layer argument is whatever identifies the
        /// row to the validators: a TV7_Layer, a drill layer pair or a layer's Data value.
        /// </summary>
        private static object CreateTextEdit(
            IGerberSettingsRepository repository,
            object layer,
            RT_GerberOutputs.TGerberFileKind fileKind,
            IEnumerable<TV7_Layer> layers,
            TreeViewControlCell content,
            RoutedEventHandler submitRoutedEventHandler,
            bool isReadOnly = false)
        {
            // Both controls go into this panel and only one of them is visible at a time.
            var textPanel = new ColumnGridCellPanel();

            // The editor has no borders or rounded corners so it fits flush inside the grid cell;
            // isReadOnly is passed as true only for the single NPTH and PTH rows.
            var textEdit = new FileEditor
            {
                CornerRadius = new CornerRadius(0),
                CornerRadiusInnerBorder = new CornerRadius(0),
                BorderThickness = new Thickness(0),
                ThicknessInnerBorder = new Thickness(0),
                HorizontalAlignment = HorizontalAlignment.Stretch,
                VerticalAlignment = VerticalAlignment.Stretch,
                Height = 20,
                SelectionBrush = (SolidColorBrush)ResourceHelper.GetSolidBrushByKey("TextSelectionBackgroundBrush"),
                CornerRadiusFocusedBorder = new CornerRadius(0),
                IsReadOnly = isReadOnly
            };

            // Writes every keystroke back to BindValue on the cell and runs
            // LayerNameValidationRule on it, so a rejected name shows as a validation error while
            // the user types, before LostFocus or Submit runs.
            var b = new Binding
            {
                Source = content,
                Path = new PropertyPath("BindValue"),
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
                ValidatesOnDataErrors = true,
                ValidationRules =
                {
                    new LayerNameValidationRule
                    {
                        // The rule receives the same layer list, target object, file kind and
                        // repository that ValidateNewLayerName gets in the LostFocus and Submit
                        // paths.
                        ExistingLayers = layers,
                        TargetLayerObject = layer,
                        TargetFileKind = fileKind,
                        Repository = repository
                    }
                }
            };

            // Binds the editor text after the rule list is complete, so validation is active from
            // the first edit.
            textEdit.SetBinding(FileEditor.TextValueProperty, b);
            // Tag keeps the name the cell started with; LostFocus restores it when the edited name
            // fails validation, and UpdateCellValue overwrites it when names are reset to
            // defaults.
            textEdit.Tag = content.BindValue;
            // The caller's Submit handler is what stores the name in the repository; this method
            // itself never writes to the repository.
            textEdit.Submit += submitRoutedEventHandler;

            // Display-only text block bound to the same BindValue, so it reflects edits and resets
            // made through the cell.
            var textBox = new Melnotro.Controls.Wpf.TextBlock();
            textBox.SetBinding(System.Windows.Controls.TextBlock.TextProperty,
                new Binding { Source = content, Path = new PropertyPath("BindValue") });
            textBox.VerticalAlignment = VerticalAlignment.Center;
            // Long file names are cut with an ellipsis instead of widening the column.
            textBox.TextTrimming = TextTrimming.CharacterEllipsis;

            // A mouse press hides the text and shows the editor in its place.
            textBox.MouseDown += (s, e) =>
            {
                textBox.Visibility = Visibility.Hidden;
                textEdit.Visibility = Visibility.Visible;

                // Focus is requested at Background priority so it runs after the dispatcher has
                // handled the visibility change and layout; the editor was Hidden until this
                // moment and could not take focus yet.
                textBox.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() => { textEdit.Focus(); }));
            };

            // Leaving the editor always returns the cell to its read-only look, whether or not the
            // name was accepted.
            textEdit.LostFocus += (s, e) =>
            {
                textBox.Visibility = Visibility.Visible;
                textEdit.Visibility = Visibility.Hidden;

                // Validation uses a fresh board from the repository and checks uniqueness only;
                // the extension check runs only in the Submit handlers.
                if (!ValidateNewLayerName(repository, repository.GetBoard(), layer, fileKind, layers,
                        textEdit.TextValue))
                {
                    // Restores the starting name from Tag through BindValue, which updates both
                    // the text block and the editor.
                    content.BindValue = textEdit.Tag;
                }

                // Re-reads BindValue into the editor so its text matches the source again,
                // including after a revert.
                textEdit.GetBindingExpression(FileEditor.TextValueProperty).UpdateTarget();
            };

            // The editor is added first and the text block second; Visibility alone decides which
            // one the user sees.
            textPanel.Children.Add(textEdit);
            textPanel.Children.Add(textBox);

            // The editor starts hidden, so a freshly built cell shows only the text.
            textEdit.Visibility = Visibility.Hidden;

            return textPanel;
        }

        /// <summary>
        /// Reverse lookup from a display name to its group, walking the enum in declaration order
        /// and returning the first group whose mapped name equals the string. A name not in the
        /// map, such as a layer class or drill subcategory name, or null, yields lgtOtherLayers.
        /// </summary>
        private static TLayerGroupType GetLayerGroupByCategory(string category)
        {
            foreach (TLayerGroupType group in Enum.GetValues(typeof(TLayerGroupType)))
            {
                // ContainsKey is checked first because the enum has values, such as lgtLayerClass,
                // that have no entry in the map.
                if (categories.ContainsKey(group) && categories[group] == category)
                {
                    return group;
                }
            }

            return TLayerGroupType.lgtOtherLayers;
        }

        /// <summary>
        /// Translates the dialog's group type to the repository's group type used to key
        /// mechanical-layer sets. The mapping is many-to-one: drill drawing, drill guide and drills
        /// all give gltDrillDrawing, and layer class plus every unlisted value (for example
        /// lgtViaStructures or lgtAll) give gltBoardOutline, so those dialog groups read and write
        /// the same repository set.
        /// </summary>
        private static RT_GerberOutputs.TLayerGroupType ConvertGroupType(TLayerGroupType item)
        {
            switch (item)
            {
                case TLayerGroupType.lgtOtherLayers:
                    return RT_GerberOutputs.TLayerGroupType.lgtOtherLayers;
                case TLayerGroupType.lgtPasteMask:
                    return RT_GerberOutputs.TLayerGroupType.lgtPasteMask;
                case TLayerGroupType.lgtBoardOutline:
                    return RT_GerberOutputs.TLayerGroupType.gltBoardOutline;
                case TLayerGroupType.lgtCopperLayers:
                    return RT_GerberOutputs.TLayerGroupType.lgtCopperLayers;
                case TLayerGroupType.lgtCustomLayers:
                    return RT_GerberOutputs.TLayerGroupType.lgtCustomLayers;
                case TLayerGroupType.lgtDrillDrawing:
                    // Drill drawing maps to the repository's drill drawing group.
                    return RT_GerberOutputs.TLayerGroupType.gltDrillDrawing;
                case TLayerGroupType.lgtDrillGuide:
                    // Drill guide shares the drill drawing group in the repository.
                    return RT_GerberOutputs.TLayerGroupType.gltDrillDrawing;
                case TLayerGroupType.lgtDrills:
                    // Drills also shares the drill drawing group.
                    return RT_GerberOutputs.TLayerGroupType.gltDrillDrawing;
                case TLayerGroupType.lgtMechanicalLayers:
                    return RT_GerberOutputs.TLayerGroupType.lgtMechanicalLayers;
                case TLayerGroupType.lgtSilkscreen:
                    return RT_GerberOutputs.TLayerGroupType.lgtSilkscreen;
                case TLayerGroupType.lgtSolderMask:
                    return RT_GerberOutputs.TLayerGroupType.lgtSolderMask;
                case TLayerGroupType.lgtLayerClass:
                    // Layer classes share the board outline group.
                    return RT_GerberOutputs.TLayerGroupType.gltBoardOutline;
                default:
                    // Any value not listed above, including lgtViaStructures and lgtAll, falls
                    // back to the board outline group.
                    return RT_GerberOutputs.TLayerGroupType.gltBoardOutline;
            }
        }

        /// <summary>
        /// Picks the category for one layer by testing layer predicates in a fixed order and
        /// returning on the first match, so a layer matching several tests lands in the earliest
        /// one. Anything matching none of them goes to Other Layers.
        /// </summary>
        private static TLayerGroupType GetLayerGroupByLayer(V7_Layer layerObject, RT_PCB.IPCB_Board board)
        {
            // Background layers are tested first, so they go to Board Outline before any other
            // test runs.
            if (layerObject.IsBackGroundLayer())
            {
                return TLayerGroupType.lgtBoardOutline;
            }

            if (layerObject.IsElectricalLayer())
            {
                return TLayerGroupType.lgtCopperLayers;
            }

            if (layerObject.IsOverlayLayer())
            {
                return TLayerGroupType.lgtSilkscreen;
            }

            if (layerObject.IsSolderMaskLayer())
            {
                return TLayerGroupType.lgtSolderMask;
            }

            if (layerObject.IsPasteMaskLayer())
            {
                return TLayerGroupType.lgtPasteMask;
            }

            if (layerObject.IsDrillLayer())
            {
                return TLayerGroupType.lgtDrills;
            }

            // Keep-out and coverlay outline layers are tested before the mechanical test, so they
            // go to Other Layers even when they would also count as mechanical.
            if (layerObject.IsKeepOutLayer() || layerObject.IsCoverlayOutlineBottomLayer() || layerObject.IsCoverlayOutlineLayer() ||
                layerObject.IsCoverlayOutlineTopLayer())
            {
                return TLayerGroupType.lgtOtherLayers;
            }

            // Mechanical layers are split by their kind on this board: via-structure kinds form
            // their own group, the rest stay mechanical.
            if (layerObject.IsMechanicalLayer())
            {
                // The kind comes from the board, so the same layer id can land in a different
                // group on a different board.
                if (LayerKindHelper.IsViaStructureKind(
                        LayersHelper.GetMechanicalLayerKind(layerObject, board)))
                {
                    return TLayerGroupType.lgtViaStructures;
                }

                return TLayerGroupType.lgtMechanicalLayers;
            }

            // Layers matching none of the tests above are grouped with Other Layers.
            return TLayerGroupType.lgtOtherLayers;
        }

        /// <summary>
        /// Builds the cells of a category row: c1 is the category name, c2 the title (or null), c3
        /// the plot checkbox and c4 the mirror checkbox, which is left out when there is no mirror
        /// column. Extra embedded-board columns take the place of the single layer-name column, so
        /// the cells are shifted to line up with layer rows and with CalcPlotColumnIndex.
        /// </summary>
        private static List<TreeViewControlCell> InitValues(
            bool addMirrorColumn,
            IEnumerable<EmbeddedBoardInfo> additionalColumns,
            object c1,
            object c2,
            object c3,
            object c4)
        {
            List<TreeViewControlCell> values;

            // Four cells with the mirror column, three without; exactly one cell is flagged as
            // first and one as last.
            if (addMirrorColumn)
            {
                values = new List<TreeViewControlCell>
                {
                    new TreeViewControlCell { Value = c1, IsFirstCell = true },
                    new TreeViewControlCell { Value = c2 }, // For layer name
                    new TreeViewControlCell { Value = c3 }, // For plot
                    new TreeViewControlCell { Value = c4, IsLastCell = true } // For mirror
                };
            }
            else
            {
                // No mirror column: the plot cell is the last one.
                values = new List<TreeViewControlCell>
                {
                    new TreeViewControlCell { Value = c1, IsFirstCell = true }, // Cat name
                    new TreeViewControlCell { Value = c2 }, // For layer name
                    new TreeViewControlCell { Value = c3, IsLastCell = true }, // For plot
                };
            }

            // A null or empty list leaves the three- or four-cell layout unchanged, matching
            // PlotColumnIndex.
            if (additionalColumns != null && additionalColumns.Any())
            {
                foreach (var info in additionalColumns)
                {
                    // Each extra column inserts a cell right after the name. With 3 extras and no
                    // mirror, [c1,c2,c3] becomes [c1,e,e,e,c2,c3]; CalcPlotColumnIndex(3) is 4, so
                    // RemoveAt(3) drops one empty cell and leaves [c1,e,e,c2,c3] with the plot box
                    // at 4. With 1 extra, RemoveAt(1) removes the only inserted cell, giving the
                    // same layout as no extras.
                    values.Insert(1, new TreeViewControlCell { Value = info?.ColumnName });
                }

                //one was added in normal case, so let's undo it
                values.RemoveAt(CalcPlotColumnIndex(additionalColumns.Count()) - 1);
            }

            // The title c2 ends up in the last name column, which lines up with the column header
            // that carries the selector button.
            return values;
        }

        /// <summary>
        /// Updaties state of categories by its sub categories
        /// </summary>
        /// <param name="hasMirrorColumn">TreeView has mirror column. It is false for sub sub categories</param>
        /// <param name="treeView">tree rows for update</param>
        /// <param name="additionalColumnsCount">amount of additional columns in config file</param>
        public static void UpdateCategoriesState(
            bool hasMirrorColumn,
            IEnumerable<TreeViewControlRow> treeView,
            int additionalColumnsCount = 0)
        {
            // Returns at once while UpdateCategoryChildren is pushing states down, so the many
            // child handler calls it raises do nothing until the push is finished.
            if (isUpdating)
            {
                return;
            }

            // Both indexes follow the extra-column count, matching the cell layout built by
            // InitValues and the row builders.
            var plotIndex = CalcPlotColumnIndex(additionalColumnsCount);
            var mirrorIndex = CalcMirrorColumnIndex(additionalColumnsCount);

            // Without a mirror column the index is set to -1; every mirror read below is guarded
            // by hasMirrorColumn, so it is never used.
            if (!hasMirrorColumn)
            {
                mirrorIndex = -1;
            }

            // Every top-level row is cast to TreeViewControlCategory, so the collection must hold
            // only category rows.
            foreach (TreeViewControlCategory category in treeView)
            {
                // A category group, such as the Layer Classes root, takes its state from its
                // subcategories' own checkboxes without recursing.
                if (category.IsCategoryGroup)
                {
                    UpdateStateBySubCategory(
                        category,
                        hasMirrorColumn,
                        plotIndex,
                        mirrorIndex);
                }
                else
                {
                    // Four tri-state accumulators. The "Checked" pair ends true only when every
                    // child is checked, the "Unchecked" pair only when every child is unchecked;
                    // any indeterminate or mixed set leaves neither true, which yields null on the
                    // category.
                    bool? mirrorChecked = true;
                    bool? plotChecked = true;
                    bool? mirrorUnchecked = true;
                    bool? plotUnchecked = true;
                    // A category with null Children keeps its current checkbox state.
                    if (category.Children != null)
                    {
                        foreach (TreeViewControlRow child in category.Children)
                        {
                            if (child is TreeViewControlCategory childCategory)
                            {
                                // Updates a nested category's plot checkbox from its own children
                                // before this loop reads it, so states build bottom-up. The nested
                                // call passes false, so only the plot column is recomputed at that
                                // level.
                                UpdateCategoriesState(false, new List<TreeViewControlRow>() { childCategory }, additionalColumnsCount);
                            }

                            // Mirror cells are read only when the tree has a mirror column.
                            if (hasMirrorColumn)
                            {
                                var mirrorCheckBox = (CheckBox)child.Values[mirrorIndex].Value;
                                // Takes the child's value while the accumulator is still true, or
                                // while it is null and the child is not checked; otherwise it
                                // keeps its value. Children [true,true] give true;
                                // [true,false,true] give false, which then sticks; [true,null]
                                // give null; [null,false] give false. So it ends true only if all
                                // children are checked.
                                mirrorChecked = mirrorChecked.GetValueOrDefault() || (!mirrorCheckBox.IsChecked.GetValueOrDefault() && !mirrorChecked.HasValue)
                                    ? mirrorCheckBox.IsChecked
                                    : mirrorChecked;
                                // Inverts the child's state while keeping indeterminate as null,
                                // so the same rule can test for every child being unchecked.
                                bool? mirrorInverted = mirrorCheckBox.IsChecked == null
                                    ? (bool?)null
                                    : !mirrorCheckBox.IsChecked.GetValueOrDefault();
                                // Same rule as above applied to the inverted value: it ends true
                                // only when every child is unchecked.
                                mirrorUnchecked = mirrorUnchecked.GetValueOrDefault() || (!mirrorInverted.GetValueOrDefault() && !mirrorUnchecked.HasValue)
                                    ? mirrorInverted
                                    : mirrorUnchecked;
                            }

                            // Each child row must have a CheckBox at the plot index or this cast
                            // fails.
                            var plotCheckBox = (CheckBox)child.Values[plotIndex].Value;
                            // Plot aggregation uses the same rule as mirror: true only when all
                            // children are checked.
                            plotChecked = plotChecked.GetValueOrDefault() || (!plotCheckBox.IsChecked.GetValueOrDefault() && !plotChecked.HasValue)
                                ? plotCheckBox.IsChecked
                                : plotChecked;
                            bool? plotInverted = plotCheckBox.IsChecked == null
                                ? (bool?)null
                                : !plotCheckBox.IsChecked.GetValueOrDefault();
                            plotUnchecked = plotUnchecked.GetValueOrDefault() || (!plotInverted.GetValueOrDefault() && !plotUnchecked.HasValue)
                                ? plotInverted
                                : plotUnchecked;
                        }

                        // An empty child list would leave the accumulators at true; this check
                        // keeps a category with no children from being marked checked.
                        if (category.Children.Count > 0)
                        {
                            // All checked gives true, all unchecked gives false, anything else
                            // gives indeterminate. Setting true or false raises the category
                            // checkbox's own handler, which pushes that value down to its
                            // children; since that value is chosen only when every child already
                            // holds it, the push changes nothing, and null raises no handler.
                            if (hasMirrorColumn)
                            {
                                ((CheckBox)((TreeViewControlRow)category).Values[mirrorIndex].Value).IsChecked =
                                    mirrorChecked.GetValueOrDefault()
                                        ? true
                                        : (mirrorUnchecked.GetValueOrDefault() ? false : (bool?)null);
                            }

                            ((CheckBox)((TreeViewControlRow)category).Values[plotIndex].Value).IsChecked =
                                plotChecked.GetValueOrDefault()
                                    ? true
                                    : (plotUnchecked.GetValueOrDefault() ? false : (bool?)null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Derives a group category's plot and mirror state from the checkboxes of its direct
        /// subcategories only, using the same all-checked and all-unchecked accumulators as
        /// UpdateCategoriesState. Rows that are not categories are ignored. Children must not be
        /// null; with no subcategories at all, the accumulators stay true and the group is set to
        /// checked.
        /// </summary>
        private static void UpdateStateBySubCategory(
            TreeViewControlCategory existingCategory,
            bool hasMirrorColumn,
            int plotIndex,
            int mirrorIndex)
        {
            bool? mirrorChecked = true;
            bool? plotChecked = true;
            bool? mirrorUnchecked = true;
            bool? plotUnchecked = true;
            // Only TreeViewControlCategory children take part; subcategories are read as they are,
            // with no recursion.
            foreach (TreeViewControlCategory subCategory in existingCategory.Children.OfType<TreeViewControlCategory>())
            {
                if (hasMirrorColumn)
                {
                    // Each subcategory must carry a CheckBox at the mirror index when the tree has
                    // a mirror column.
                    var mirrorCheckBox = (CheckBox)((TreeViewControlRow)subCategory).Values[mirrorIndex].Value;
                    mirrorChecked = mirrorChecked.GetValueOrDefault() || (!mirrorCheckBox.IsChecked.GetValueOrDefault() && !mirrorChecked.HasValue)
                        ? mirrorCheckBox.IsChecked
                        : mirrorChecked;
                    // The inline expression inverts the checkbox value while keeping null as null,
                    // the same as mirrorInverted in UpdateCategoriesState.
                    mirrorUnchecked = mirrorUnchecked.GetValueOrDefault() || (!(mirrorCheckBox.IsChecked == null
                            ? (bool?)null
                            : !mirrorCheckBox.IsChecked.GetValueOrDefault()).GetValueOrDefault() && !mirrorUnchecked.HasValue)
                        ? (mirrorCheckBox.IsChecked == null
                            ? (bool?)null
                            : !mirrorCheckBox.IsChecked)
                        : mirrorUnchecked;
                }

                // Each subcategory must carry a CheckBox at the plot index.
                var plotCheckBox = (CheckBox)((TreeViewControlRow)subCategory).Values[plotIndex].Value;

                plotChecked = plotChecked.GetValueOrDefault() || (!plotCheckBox.IsChecked.GetValueOrDefault() && !plotChecked.HasValue)
                    ? plotCheckBox.IsChecked
                    : plotChecked;
                plotUnchecked = plotUnchecked.GetValueOrDefault() || (!(plotCheckBox.IsChecked == null
                        ? (bool?)null
                        : !plotCheckBox.IsChecked.GetValueOrDefault()).GetValueOrDefault() && !plotUnchecked.HasValue)
                    ? (plotCheckBox.IsChecked == null
                        ? (bool?)null
                        : !plotCheckBox.IsChecked)
                    : plotUnchecked;
            }

            // The group's own mirror cell is written only when the tree has that column.
            if (hasMirrorColumn)
            {
                var allMirrorChecked = (CheckBox)((TreeViewControlRow)existingCategory).Values[mirrorIndex].Value;
                // All subcategories checked gives true; otherwise all unchecked gives false, and
                // any mix or indeterminate value gives null.
                if (mirrorChecked.GetValueOrDefault())
                {
                    allMirrorChecked.IsChecked = true;
                }
                else
                {
                    // A mix of checked and unchecked, or any indeterminate subcategory, leaves the
                    // group indeterminate.
                    allMirrorChecked.IsChecked = mirrorUnchecked.GetValueOrDefault()
                        ? false
                        : (bool?)null;
                }
            }

            // The group row's own plot checkbox receives the derived value.
            var allPlotChecked = (CheckBox)((TreeViewControlRow)existingCategory).Values[plotIndex].Value;
            if (plotChecked.GetValueOrDefault())
            {
                allPlotChecked.IsChecked = true;
            }
            else
            {
                allPlotChecked.IsChecked = plotUnchecked.GetValueOrDefault()
                    ? false
                    : (bool?)null;
            }
        }

        /// <summary>
        /// Pushes a checkbox state down to every child of the category whose display name is
        /// targetCategory, recursing into subcategories, by setting IsChecked at colIndex. The
        /// repository is not written here; each child's own checkbox handler writes it when its
        /// value changes. With setStateByUsed, each row's state is worked out from repository usage
        /// instead of newSate.
        /// </summary>
        private static void UpdateCategoryChildren(
            IGerberSettingsRepository repository,
            IEnumerable<TreeViewControlRow> treeView,
            string targetCategory,
            bool? newSate,
            bool setStateByUsed,
            int colIndex)
        {
            // The earlier value is saved rather than reset to false, so a nested call for a
            // subcategory does not clear the flag while the outer loop is still setting
            // checkboxes.
            var wasUpdating = isUpdating;
            try
            {
                // The static flag makes every row handler's call to UpdateCategoriesState return
                // at once. The finally block restores its earlier value even on early return or an exception.
                isUpdating = true;
                // Only the top level of treeView is searched, by display name; nested calls pass a
                // one-item list holding the subcategory.
                var category = treeView.FirstOrDefault(n =>
                    (n as TreeViewControlCategory)?.Category == targetCategory) as TreeViewControlCategory;
                // An unknown category name, or one removed as empty, makes this a no-op.
                if (category == null)
                {
                    return;
                }

                if (category.Children == null)
                {
                    return;
                }

                // A subcategory is first handled recursively for its own children and then, below,
                // treated as a row of this category.
                foreach (var row in category.Children)
                {
                    // Recursion carries the current newSate, so the subcategory's children get the
                    // same value.
                    if (row is TreeViewControlCategory subcategory)
                    {
                        UpdateCategoryChildren(
                            repository,
                            new List<TreeViewControlRow> { subcategory },
                            subcategory.Category,
                            newSate,
                            setStateByUsed,
                            colIndex);
                    }

                    // In by-use mode, newSate is recomputed for each row and keeps its value for
                    // the rows that follow.
                    if (setStateByUsed)
                    {
                        // Categories tagged with a drill or drawing file kind work out usage from
                        // the board's drills; the board profile kind is excluded here and handled
                        // by the Board Outline branch below.
                        if (category.Tag is RT_GerberOutputs.TGerberFileKind fileKind
                            && fileKind != RT_GerberOutputs.TGerberFileKind.gfkProfile)
                        {
                            var board = repository.GetBoard();
                            switch (fileKind)
                            {
                                case RT_GerberOutputs.TGerberFileKind.gfkNPTH:
                                    newSate = repository.IsThroughHoleDrillsUsed(board, false);
                                    break;
                                case RT_GerberOutputs.TGerberFileKind.gfkPTH:
                                    newSate = repository.IsThroughHoleDrillsUsed(board, true);
                                    break;
                                // Drill drawing, drill guide and the special drill kinds check
                                // whether this row's drill layer pair is used on the board.
                                default:
                                    newSate = repository.IsDrillDrawingLayerPairUsed(board, row.Tag as RT_PCB.IPCB_DrillLayerPair);
                                    break;
                            }
                        }
                        else if (category.Category == categories[TLayerGroupType.lgtBoardOutline])
                        {
                            // The board profile row under Board Outline is always switched on in
                            // by-use mode.
                            newSate = true;
                        }
                        else if (row.Tag != null && row.Tag is not RT_GerberOutputs.TGerberFileKind)
                        {
                            // Layer rows carry their TV7_Layer in Tag and follow the repository's
                            // usage check for that layer.
                            newSate = repository.IsLayerUsed((TV7_Layer)row.Tag);
                        }
                        else
                        {
                            // Rows without a usable Tag, such as subcategories tagged with a file
                            // kind under an untagged parent, are left unchanged in by-use mode.
                            continue;
                        }
                    }

                    ((CheckBox)row.Values[colIndex].Value).IsChecked = newSate;
                }
            }
            finally
            {
                // Runs on every exit path, including the early returns when the category or its
                // children are missing.
                isUpdating = wasUpdating;
            }
        }

        #region PopulateTreeViewApertures

        /// <summary>
        /// Creates columns
        /// </summary>
        public static ObservableCollection<TreeViewControlColumn> PopulateTreeViewApertureColumns()
        {
            // Column order must match the cell order built in PopulateTreeViewApertures, which
            // reads the converters at indexes 1, 2 and 9 directly.
            return new ObservableCollection<TreeViewControlColumn>
            {
                new TreeViewControlColumn
                {
                    Header = Resource.FabricationDialog_AperturesDcode,
                    IsFirstColumn = true
                },
                new TreeViewControlColumn
                {
                    Header = Resource.FabricationDialog_AperturesShape,
                    Converter =new ShapeToStringConverter()
                },
                new TreeViewControlColumn
                {
                    Header = Resource.FabricationDialog_AperturesUsage,
                    Converter =new UsageToStringConverter()
                },
                new TreeViewControlColumn
                {
                    Header = Resource.FabricationDialog_AperturesXSize,
                },
                new TreeViewControlColumn
                {
                    Header = Resource.FabricationDialog_AperturesYSize
                },
                new TreeViewControlColumn
                {
                    Header = Resource.FabricationDialog_AperturesHoleSize
                },
                new TreeViewControlColumn
                {
                    Header = Resource.FabricationDialog_AperturesXOffset
                },
                new TreeViewControlColumn
                {
                    Header = Resource.FabricationDialog_AperturesYOffset
                },
                new TreeViewControlColumn
                {
                    Header = Resource.FabricationDialog_AperturesRotation
                },
                new TreeViewControlColumn
                {
                    Header = Resource.FabricationDialog_AperturesHoleType,
                    Converter = new HoleTypeToStringConverter(),
                    IsLastColumn = true
                }
            };
        }

        /// <summary>
        /// Creates data of dcodes
        /// </summary>
        public static ObservableCollection<TreeViewControlRow> PopulateTreeViewApertures(ObservableCollection<TreeViewControlColumn> columns, IGerberSettingsRepository repository)
        {
            // Builds one row per aperture that has a non-negative D-code, keeping the aperture
            // object in Tag and the raw shape, usage and hole type values alongside converted
            // display strings. The column converters are called with the invariant culture. The
            // result is then padded with blank rows up to MinRowCount.
            var res = new ObservableCollection<TreeViewControlRow>();

            // Both the loop bound and each item are read from the repository by index.
            int amount = repository.GetApertureInfoCount();
            int count = 0;
            for (int i = 0; i < amount; i++)
            {
                var apertureInfo = i < amount ? repository.GetApertureInfo(i) : null;
                // Null entries are skipped without counting toward the row total.
                if (apertureInfo != null)
                {
                    int id = apertureInfo.GetState_DCode();
                    // A negative D-code excludes the aperture from the table and from the count
                    // used for padding.
                    if (id < 0)
                    {
                        continue;
                    }

                    // count tracks only the rows actually added, so padding depends on the visible
                    // rows.
                    count++;

                    // The cell order here must match PopulateTreeViewApertureColumns: D-code,
                    // shape, usage, X size, Y size, hole size, X offset, Y offset, rotation, hole
                    // type.
                    res.Add(new TreeViewControlRow
                    {
                        Tag = apertureInfo,
                        Values = new List<TreeViewControlCell>
                        {
                            new TreeViewControlCell { Value = id, IsFirstCell = true },
                            new TreeViewControlCell
                            {
                                Value = apertureInfo.GetState_Shape(),
                                DisplayValue = columns[1].Converter.Convert(
                                    apertureInfo.GetState_Shape(),
                                    typeof(string),
                                    null,
                                    CultureInfo.InvariantCulture)
                            },
                            new TreeViewControlCell
                            {
                                Value = apertureInfo.GetState_Usage(),
                                DisplayValue = columns[2].Converter.Convert(
                                    apertureInfo.GetState_Usage(),
                                    typeof(string),
                                    null,
                                    CultureInfo.InvariantCulture)},
                            new TreeViewControlCell { Value = apertureInfo.GetState_XSize() },
                            new TreeViewControlCell { Value = apertureInfo.GetState_YSize() },
                            new TreeViewControlCell { Value = apertureInfo.GetState_HoleSize() },
                            new TreeViewControlCell { Value = apertureInfo.GetState_XOffSet() },
                            new TreeViewControlCell { Value = apertureInfo.GetState_YOffSet() },
                            new TreeViewControlCell { Value = apertureInfo.GetState_Angle() },
                            new TreeViewControlCell { Value = apertureInfo.GetState_HoleType(),
                                DisplayValue = columns[9].Converter.Convert(
                                    apertureInfo.GetState_HoleType(),
                                    typeof(string),
                                    null,
                                    CultureInfo.InvariantCulture),
                                IsLastCell = true },
                        }
                    });
                }
            }

            // Pads to MinRowCount: 1 real row adds 2 blank rows, 3 or more add none, since the
            // loop bound is then zero or negative.
            for (var i = 0; i < MinRowCount - count; i++)
            {
                // Blank rows have a null Tag and ten empty cells with the first and last flags
                // set, so they render as empty grid lines.
                res.Add(new TreeViewControlRow
                {
                    Tag = null,
                    Values = new List<TreeViewControlCell>
                    {
                        new TreeViewControlCell
                        {
                            IsFirstCell = true
                        },
                        new TreeViewControlCell(),
                        new TreeViewControlCell(),
                        new TreeViewControlCell(),
                        new TreeViewControlCell(),
                        new TreeViewControlCell(),
                        new TreeViewControlCell(),
                        new TreeViewControlCell(),
                        new TreeViewControlCell(),
                        new TreeViewControlCell
                        {
                            IsLastCell = true
                        }
                    }
                });
            }

            // The collection holds real rows first and padding rows last.
            return res;
        }

        #endregion

        /// <summary>
        /// Builds a category title: a star-width text bound to the category's CategoryLayersString
        /// and an auto-width button that runs categoryCommand, which opens the mechanical layer
        /// selector for that category.
        /// </summary>
        private static object CreateCategoryTitle(TreeViewControlCategory dataObject, ICommand categoryCommand)
        {
            var grid = new Grid();

            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var mechLayersText = new Melnotro.Controls.Wpf.TextBlock();
            // Bound by property name with the category as source;
            // ShowMechanicalLayerSelectorDialog assigns CategoryLayersString after the dialog is
            // confirmed, and this binding carries that into the title.
            var mechLayersBinding = new Binding("CategoryLayersString");
            mechLayersBinding.Source = dataObject;
            BindingOperations.SetBinding(mechLayersText, Melnotro.Controls.Wpf.TextBlock.TextProperty, mechLayersBinding);

            // The button is borderless and transparent so only its content shows; the tooltip says
            // it adds mechanical layers to this plot.
            var button = new Melnotro.Controls.Wpf.Button
            {
                Content = global::Melnotro.Common.Dialogs.Properties.Resources.ThreeDots,
                Width = 30,
                Margin = new Thickness(0, 0, 2, 4),
                Background = Brushes.Transparent,
                BorderBrush = Brushes.Transparent,
                Padding = new Thickness(0),
                BorderThickness = new Thickness(0),
                Command = categoryCommand,
                ToolTip = Resource.FabricationDialog_AddMechanicalLayersToThisPlot
            };

            // Puts the button in the auto-width second column; the text stays in column 0 by
            // default.
            button.SetValue(Grid.ColumnProperty, 1);

            grid.Children.Add(mechLayersText);
            grid.Children.Add(button);

            return grid;
        }

        /// <summary>
        /// Same two-column layout as the category title, used as the header of the last name
        /// column; here the text is fixed and the command targets all plots.
        /// </summary>
        private static object CreateHeaderTitle(string header, ICommand categoryCommand)
        {
            var grid = new Grid();

            grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var textBlock = new Melnotro.Controls.Wpf.TextBlock
            {
                Text = header,
            };

            // Borderless, transparent button whose tooltip speaks of all plots; its right margin
            // differs from the category title's.
            var button = new Melnotro.Controls.Wpf.Button
            {
                Content = global::Melnotro.Common.Dialogs.Properties.Resources.ThreeDots,
                Width = 30,
                Margin = new Thickness(0, 0, -6, 4),
                Background = Brushes.Transparent,
                BorderBrush = Brushes.Transparent,
                Padding = new Thickness(0),
                BorderThickness = new Thickness(0),
                Command = categoryCommand,
                ToolTip = Resource.FabricationDialog_AddMechanicalLayersToAllPlots
            };

            // The button sits in the auto-width second column, after the header text.
            button.SetValue(Grid.ColumnProperty, 1);

            grid.Children.Add(textBlock);
            grid.Children.Add(button);

            return grid;
        }

        /// <summary>
        /// Plot column index because it is not static
        /// </summary>
        public static int CalcPlotColumnIndex(int additionalColumnsCount)
        {
            // The first extra column replaces the layer-name column, so only extras beyond one
            // move the plot cell: 0 or 1 extra gives 2, 3 extras give 4, 5 give 6.
            return PlotColumnIndex + (additionalColumnsCount > 0 ? additionalColumnsCount - 1 : 0);
        }

        /// <summary>
        /// Mirror column index because it is not static
        /// </summary>
        public static int CalcMirrorColumnIndex(int additionalColumnsCount)
        {
            // Shifted the same way as plot: 0 or 1 extra gives 3, 3 extras give 5.
            return MirrorColumnIndex + (additionalColumnsCount > 0 ? additionalColumnsCount - 1 : 0);
        }

        /// <summary>
        /// Creates an empty top-level or sub category row whose checkboxes start indeterminate and
        /// push their value down to the category's children through UpdateCategoryChildren. The
        /// mechanical group used by the title button and the layer list comes from categoryName,
        /// not from groupType; groupType only decides whether a title is shown.
        /// </summary>
        private static TreeViewControlCategory CreateTreeViewControlCategory(
            string categoryName,
            bool addMirrorColumn,
            IEnumerable<EmbeddedBoardInfo> extraColumns,
            IGerberSettingsRepository repository,
            IEnumerable<TreeViewControlRow> res,
            TLayerGroupType groupType)
        {
            // A name missing from the categories map, such as a drill subcategory name, resolves
            // to lgtOtherLayers.
            TLayerGroupType mechanicalGroup = GetLayerGroupByCategory(categoryName);
            var controlCategory = new TreeViewControlCategory();
            // The command captures controlCategory before its properties are filled in; it only
            // runs when the button is pressed, by which time the row is complete.
            object title = CreateCategoryTitle(
                controlCategory,
                new SimpleCommand(
                    () =>
                        {
                            ShowMechanicalLayerSelectorDialog(
                                repository,
                                mechanicalGroup,
                                controlCategory);
                        }));

            // Groups in the skip list get a null title cell, so no selector button appears for
            // them.
            if (ShoudSkipTLayerGroupType(groupType))
            {
                title = null;
            }

            controlCategory.Category = categoryName;
            controlCategory.CategoryLayersString = GetMechanicalLayersString(
                mechanicalGroup,
                repository);
            controlCategory.Children = null;
            // Extra columns are replaced by blank-named entries so the category row shows empty
            // cells under them; InitValues reads only ColumnName from these.
            controlCategory.Values = InitValues(addMirrorColumn, extraColumns.Select(info => new EmbeddedBoardInfo { ColumnName = "" }).ToList(),
                categoryName,
                title,
                 CreateCheckedContent(null, (s, e) =>
                 {
                     // Pushes the new plot value to this category's children; res is the
                     // collection searched for the category by name, so for drill subcategories it
                     // must be the Drills children list.
                     UpdateCategoryChildren(repository, res, categoryName, ((CheckBox)s).IsChecked, false, CalcPlotColumnIndex(extraColumns.Count()));
                 }),
                CreateCheckedContent(null, (s, e) =>
                {
                    // Same push-down for the mirror column. This checkbox is only placed in the
                    // row when addMirrorColumn is true.
                    UpdateCategoryChildren(repository, res, categoryName, ((CheckBox)s).IsChecked, false, CalcMirrorColumnIndex(extraColumns.Count()));
                }));

            return controlCategory;
        }

        /// <summary>
        /// Same row shape as CreateTreeViewControlCategory, but the checkboxes start from and write
        /// to the repository's per-class plot and mirror settings, and after a change the whole
        /// tree is re-derived instead of anything being pushed down, since a class category has no
        /// children.
        /// </summary>
        private static TreeViewControlCategory CreateTreeViewControlCategoryForLayerClass(
            string layerClassName,
            bool addMirrorColumn,
            IEnumerable<EmbeddedBoardInfo> extraColumns,
            IGerberSettingsRepository repository,
            IEnumerable<TreeViewControlRow> res,
            TLayerGroupType groupType)
        {
            // Class names are not in the categories map, so this normally resolves to
            // lgtOtherLayers; the title is dropped anyway because layer classes are in the skip
            // list.
            TLayerGroupType mechanicalGroup = GetLayerGroupByCategory(layerClassName);
            var controlCategory = new TreeViewControlCategory();
            object title = CreateCategoryTitle(
                controlCategory,
                new SimpleCommand(
                    () =>
                    {
                        ShowMechanicalLayerSelectorDialog(
                            repository,
                            mechanicalGroup,
                            controlCategory);
                    }));

            if (ShoudSkipTLayerGroupType(groupType))
            {
                title = null;
            }

            controlCategory.Category = layerClassName;
            controlCategory.CategoryLayersString = GetMechanicalLayersString(
                mechanicalGroup,
                repository);
            controlCategory.Children = null;
            controlCategory.Values = InitValues(addMirrorColumn, extraColumns.Select(info => new EmbeddedBoardInfo { ColumnName = "" }).ToList(),
                layerClassName,
                title,
                CreateCheckedContent(repository.GetClassPlot(layerClassName), (s, e) =>
                {
                    // Writes the class plot setting; an indeterminate value is stored as false.
                    repository.SetClassPlot(layerClassName, ((CheckBox)s).IsChecked.GetValueOrDefault());
                    // Re-derives the tree so the Layer Classes root follows its classes through
                    // UpdateStateBySubCategory.
                    UpdateCategoriesState(addMirrorColumn, res, extraColumns.Count());
                }),
                CreateCheckedContent(repository.GetClassMirror(layerClassName), (s, e) =>
                {
                    repository.SetClassMirror(layerClassName, ((CheckBox)s).IsChecked.GetValueOrDefault());
                    // Passes true for the mirror column because this handler only runs from a
                    // mirror checkbox, which is placed only when the column exists.
                    UpdateCategoriesState(true, res, extraColumns.Count());
                }));

            return controlCategory;
        }

        /// <summary>
        /// Returns layer names by title category
        /// </summary>
        private static string GetMechanicalLayersString(TLayerGroupType mechanicalGroup,
            IGerberSettingsRepository repository)
        {
            // Gathers the names of the layers already in the group's mechanical set by running the
            // selector row builder with no view model and keeping only the names; the rows
            // themselves are thrown away, so their handlers never run. This also calls
            // PrepareLayerNames on the repository.
            List<string> layersString = new List<string>();
            PopulateLayerSelectorTreeViewControlData(repository, null, mechanicalGroup, out _, layersString);

            // Removes duplicates, sorts with the default string comparer and joins with ", ":
            // ["M2","M1","M2"] gives "M1, M2"; an empty list gives an empty string.
            return layersString
                .Concat(new List<string>())
                .Distinct()
                .OrderBy(s => s)
                .Aggregate(string.Empty, (current, next) => current == string.Empty ? next : current + ", " + next);
        }

        /// <summary>
        /// Returns an empty string when the entered name equals the default, so the repository
        /// stores "" to mean "use the default"; any other name is returned as it is. The comparison
        /// is case-sensitive: with default "a.gbr", "a.gbr" gives "" but "A.gbr" is kept.
        /// </summary>
        private static string GetLayerFileNameNonDefaultOnly(string layerFileName, string defaultLayerFileName)
        {
            if (string.Equals(layerFileName, defaultLayerFileName, StringComparison.InvariantCulture))
            {
                layerFileName = "";
            }

            return layerFileName;
        }

        #region PopulateTreeViewControlCategoryData

        /// <summary>
        /// Fills data for tree view.
        /// </summary>
        /// <param name="addMirrorColumn">Gerber treeview has two checkbox columns, excellon treeview has single column</param>
        /// <returns>Observable collection which used for tree view bindings</returns>
        public static ObservableItemsCollection<TreeViewControlRow> PopulateTreeViewControlCategoryData(
            bool addMirrorColumn,
            IGerberSettingsRepository repository)
        {
            // Steps run in a fixed order: default categories, default names, per-layer rows, drill
            // drawing and guide, drill subcategories, board profile, empty-category removal, layer
            // classes, and finally state aggregation. The board is read once and reused by every
            // step.
            RT_PCB.IPCB_Board board = repository.GetBoard();

            // Every handler created below captures this collection and re-derives states across
            // it.
            var result = new ObservableItemsCollection<TreeViewControlRow>();
            // The extra-column list decides the width of every row built below.
            var additionalColumns = repository.GetAdditionalColumns();
            //Create default categories
            CreateDefaultCategories(addMirrorColumn, repository, result, additionalColumns);

            // Template-based file names for every layer, made unique across layers and ignoring
            // stored names.
            var layerDefaultName = GetDefaultUniqueLayerNames(repository, false);

            // The same map, but using each layer's stored name where one is set, with its
            // extension or numbering suffix brought in line with the template first.
            var layerDefaultName2 = GetDefaultUniqueLayerNames(repository, true);

            //Init wizard settings
            repository.PrepareLayerNames();

            // Holds every layer id the repository lists, including ones that get no row below;
            // each name editor checks uniqueness against this full list.
            List<TV7_Layer> layers = new List<TV7_Layer>();

            for (int i = 0; i < repository.GetLayerNamesCount(); i++)
            {
                layers.Add(repository.GetLayerNamesLayerForItem(i));
            }

            // Layer order in the tree follows the repository's layer order within each category.
            for (int i = 0; i < repository.GetLayerNamesCount(); i++)
            {
                TV7_Layer layerId = repository.GetLayerNamesLayerForItem(i);
                RT_CommonInterfaces.IStrings strings = repository.GetLayerNamesForItem(i);

                TLayerGroupType groupType = GetLayerGroupByLayer(new V7_Layer(layerId), board);
                // Layers whose group has no category are skipped.
                if (!categories.ContainsKey(groupType))
                {
                    continue;
                }

                // Via-structure layers are skipped unless IPC-4761 support is switched on; their
                // empty category is removed later.
                if (groupType == TLayerGroupType.lgtViaStructures &&
                    !OptionsHelper.IsIPC4761Support())
                {
                    continue;
                }

                var categoryName = categories[groupType];
                // Categories are matched by display name; all mapped categories exist at this
                // point because removal of empty ones runs later.
                var existingCategory = result.FirstOrDefault(n => (n as TreeViewControlCategory)?.Category == categoryName) as TreeViewControlCategory;
                if (existingCategory == null)
                {
                    continue;
                }

                // Children stays null until the first layer lands in a category, which is what
                // RemoveEmptyCategories later tests.
                if (existingCategory.Children == null)
                {
                    existingCategory.Children = new List<TreeViewControlRow>();
                }

                bool mirrorChecked = repository.GetLayerMirror(layerId);
                bool plotChecked = repository.GetLayerPlot(layerId);
                var layerRow = new TreeViewControlRow();
                layerRow.Tag = layerId;
                layerRow.Values = new List<TreeViewControlCell>();
                // get layer name from the repository
                string customLayerName = "";

                // When both maps hold the layer, the stored name is written back normalized: "" if
                // the synced name equals the template default, otherwise the synced name. If the
                // first lookup fails, the cell starts empty and nothing is written; if only the
                // second fails, the cell name is null.
                if (layerDefaultName.TryGetValue(layerId, out string defaultLayerName) && layerDefaultName2.TryGetValue(layerId, out customLayerName))
                {
                    repository.SetLayerName(layerId, GetLayerFileNameNonDefaultOnly(customLayerName, defaultLayerName));
                }

                // The layer id serves both as the validation target and as the id the Submit
                // handler stores under.
                layerRow.Values.Add(CreateLayerNameCell(repository, customLayerName, defaultLayerName, layerId, layers, board, layerId));

                // Adds the layer-name column, or one cell per extra column.
                CreatePanelColumnsIfRequired(additionalColumns, strings, board, layerId, layerRow);

                // The plot cell writes the layer's plot flag, with indeterminate stored as false,
                // then re-derives all category states.
                layerRow.Values.Add(new TreeViewControlCell { Value = CreateCheckedContent(plotChecked, (s, e) =>
                {
                    repository.SetLayerPlot(layerId, ((CheckBox)s).IsChecked.GetValueOrDefault());
                    UpdateCategoriesState(addMirrorColumn, result, additionalColumns.Count());
                }) });

                // The mirror cell is the last cell only in the two-checkbox layout.
                if (addMirrorColumn)
                {
                    layerRow.Values.Add(new TreeViewControlCell { Value = CreateCheckedContent(mirrorChecked, (s, e) =>
                    {
                        repository.SetLayerMirror(layerId, ((CheckBox)s).IsChecked.GetValueOrDefault());
                        UpdateCategoriesState(true, result, additionalColumns.Count());
                    }), IsLastCell = true });
                }

                existingCategory.Children.Add(layerRow);
            }

            // Drill drawing and guide rows come after the layer rows, so their categories are
            // non-empty whenever the board has drill pairs.
            PopulateDrillDrawingAndDrillGuide(addMirrorColumn, repository, result, board, additionalColumns, layers);

            // Drill subcategories under Drills are built only for this Gerber version.
            if (repository.GetGerberVersion() == RT_GerberOutputs.TGerberVersion.e724X)
            {
                PopulateDrillSubcategories(addMirrorColumn, repository, result, board, additionalColumns, layers);
            }

            //On board profile
            PopulateBoardProfile(addMirrorColumn, repository, result, board, additionalColumns, layers);

            //Remove empty Categories
            RemoveEmptyCategories(result);

            // Layer classes are added only for X2 output and after empty-category removal, so the
            // Layer Classes root stays even when there are no classes.
            if (repository.GetGerberVersion() == RT_GerberOutputs.TGerberVersion.eX2)
            {
                PopulateLayerClasses(addMirrorColumn, repository, result, additionalColumns);
            }

            // Sets every category checkbox from its children once all rows exist.
            UpdateCategoriesState(addMirrorColumn, result, additionalColumns.Count());

            return result;
        }

        /// <summary>
        /// Adds the name-column cells for a layer row. With extra columns it adds one cell per
        /// column: the names list is read from index 1, and once the running index reaches the name
        /// count, the board's layer name, or NoLayerName when that is empty, is used instead. With
        /// 3 names and 2 extras, the first cell gets name 1 and the second gets the board layer
        /// name.
        /// </summary>
        private static void CreatePanelColumnsIfRequired(IEnumerable<EmbeddedBoardInfo> extraColumns, RT_CommonInterfaces.IStrings names, RT_PCB.IPCB_Board board, TV7_Layer layer, TreeViewControlRow row)
        {
            if (extraColumns != null && extraColumns.Any())
            {
                var arrIndex = 1;
                // Read once; the loop compares against it rather than checking each index.
                int namesCount = names.GetCount();

                foreach (EmbeddedBoardInfo info in extraColumns)
                {
                    // index is the value before the increment, while the test below uses the value
                    // after it.
                    int index = arrIndex++;

                    // Last column is board name cell and this cell shows layer name
                    if (arrIndex >= namesCount)
                    {
                        var lname1 = board.LayerName((TV7_Layer)layer);
                        row.Values.Add(!string.IsNullOrEmpty(lname1)
                            ? new TreeViewControlCell { Value = lname1 }
                            : new TreeViewControlCell { Value = NoLayerName });
                    }
                    else
                    {
                        string text = names.GetItem(index);
                        row.Values.Add(new TreeViewControlCell { Value = text });
                    }
                }
            }
            else
            {
                // Without extra columns there is one cell with the board's layer name, with no
                // NoLayerName fallback.
                row.Values.Add(new TreeViewControlCell { Value = board.LayerName(layer) });
            }
        }

        /// <summary>
        /// Creates the editable file-name cell for a layer row. Its Submit handler does nothing
        /// while the cell is being reset by UpdateNames, and stores the name only when it is unique
        /// and keeps the old extension, storing "" when it equals the default. A name that fails
        /// either check is not stored.
        /// </summary>
        private static TreeViewControlCell CreateLayerNameCell(IGerberSettingsRepository repository, string layerName, string defaultLayerName, TV7_Layer layer, List<TV7_Layer> layers, RT_PCB.IPCB_Board board, TV7_Layer layerId)
        {
            var cell = new TreeViewControlCell();
            cell.BindValue = layerName;
            cell.Value = CreateTextEdit(repository, layer, RT_GerberOutputs.TGerberFileKind.gk_OTHER, layers, cell, (s, e) =>
            {
                // UpdateNames sets IsUpdating around its reset, so a Submit raised then does not
                // write a name back.
                if (cell.IsUpdating)
                {
                    return;
                }

                var name = ((FileEditor)s).TextValue;

                if (ValidateNewLayerName(repository, board, layerId,
                        RT_GerberOutputs.TGerberFileKind.gk_OTHER, layers,
                        name))
                {
                    // The extension is compared with the stored name; when nothing is stored, any
                    // extension passes.
                    if (IsValidFileExtension(repository, layerId,
                            RT_GerberOutputs.TGerberFileKind.gk_OTHER,
                            name, out string hint))
                    {
                        repository.SetLayerName(layerId, GetLayerFileNameNonDefaultOnly(name,
                            defaultLayerName));
                    }
                }
            }, false);
            // Marks the cell as first so the tree draws the row's leading part there.
            cell.IsFirstCell = true;
            return cell;
        }

        /// <summary>
        /// Adds one empty category per mapped group, in enum declaration order rather than
        /// dictionary order. Each category's handlers search result for themselves by name.
        /// </summary>
        private static void CreateDefaultCategories(bool showMirror, IGerberSettingsRepository repository, ObservableItemsCollection<TreeViewControlRow> result, IEnumerable<EmbeddedBoardInfo> extraColumns)
        {
            foreach (TLayerGroupType groupType in Enum.GetValues(typeof(TLayerGroupType)))
            {
                // Enum values without a display name get no category.
                if (!categories.ContainsKey(groupType))
                {
                    continue;
                }

                var groupName = categories[groupType];
                result.Add(CreateTreeViewControlCategory(groupName, showMirror, extraColumns, repository, result, groupType));
            }
        }

        /// <summary>
        /// Adds a Layer Classes root marked as a category group, so UpdateCategoriesState derives
        /// it from its class categories, plus one childless category per class name from the
        /// repository, in the order returned.
        /// </summary>
        private static void PopulateLayerClasses(bool showMirror, IGerberSettingsRepository repository, ObservableItemsCollection<TreeViewControlRow> resources, IEnumerable<EmbeddedBoardInfo> extraColumns)
        {
            TreeViewControlCategory rootLayerClasses = CreateTreeViewControlCategory(Resource.FabricationDialog_LayerClasses, showMirror, extraColumns, repository, resources, TLayerGroupType.lgtLayerClass);
            rootLayerClasses.IsCategoryGroup = true;
            rootLayerClasses.Children = new List<TreeViewControlRow>();
            // The root is added before its classes are filled in; the class handlers search the
            // same resources collection.
            resources.Add(rootLayerClasses);

            var layerClasses = repository.GetLayerClasses();

            foreach (var layerClassName in layerClasses)
            {
                // lgtLayerClass is in the skip list, so class rows get no selector button.
                var layerClassControlCategory = CreateTreeViewControlCategoryForLayerClass(layerClassName, showMirror, extraColumns, repository, resources, TLayerGroupType.lgtLayerClass);
                // Marks the class row as having no child rows.
                layerClassControlCategory.IsChildlessCategory = true;
                rootLayerClasses.Children.Add(layerClassControlCategory);
            }
        }

        /// <summary>
        /// Builds the single board profile row and makes it the only child of Board Outline,
        /// replacing any layer rows the layer loop placed there. The category is tagged gfkProfile,
        /// which UpdateNames and UpdateCategoryChildren use to find this row.
        /// </summary>
        private static void PopulateBoardProfile(bool addMirrorColumn, IGerberSettingsRepository repository, ObservableItemsCollection<TreeViewControlRow> res, RT_PCB.IPCB_Board board, IEnumerable<EmbeddedBoardInfo> additionalColumns, List<TV7_Layer> layers)
        {
            var profileLayer = new TreeViewControlRow();
            profileLayer.Values = new List<TreeViewControlCell>();
            // A default-constructed layer is used as the row's identity for naming and validation.
            V7_Layer layerV7 = new V7_Layer();
            RT_GerberOutputs.TGerberFileKind fileKind = RT_GerberOutputs.TGerberFileKind.gfkProfile;
            // Profile mirror is stored per file kind through the drill mirror setting.
            bool mirrorChecked = repository.GetPlotDrillMirror(fileKind);

            // get board profile file name from the repository
            string name = repository.GetPlotBoardProfileFileName();

            // Default name from the output template with no counter (-1) and the profile file
            // kind.
            string defaultBoardProfileFileName = LayersHelper.GetTargetFileName(
                board,
                repository.GetOutputFileNameTemplate(),
                additionalColumns,
                layerV7,
                repository.GetOutputFormat(),
                -1, fileKind);
            // set default file name

            if (string.IsNullOrWhiteSpace(name))
            {
                // A blank or whitespace stored name shows the default and is stored back as "", so
                // "" alone means "use the default".
                name = defaultBoardProfileFileName;
                repository.SetPlotBoardProfileFileName("");
            }

            // The name cell starts from the stored name or the default computed above.
            var cell = new TreeViewControlCell();
            cell.BindValue = name;
            // The profile editor is editable and validated against all layers and drill names like
            // the other rows.
            cell.Value = CreateTextEdit(repository, layerV7.Data, RT_GerberOutputs.TGerberFileKind.gfkProfile, layers, cell, (s, e) =>
            {
                if (cell.IsUpdating)
                {
                    return;
                }

                var portText = ((FileEditor)s).TextValue;
                if (ValidateNewLayerName(repository, board, layerV7,
                        fileKind, layers,
                        portText))
                {
                    if (IsValidFileExtension(repository, layerV7,
                            fileKind,
                            portText, out string hint))
                    {
                        // Stores the profile name as "" when it equals the default.
                        repository.SetPlotBoardProfileFileName(GetLayerFileNameNonDefaultOnly(portText, defaultBoardProfileFileName));
                    }
                }
            }, false);

            // The name cell is the row's first cell.
            cell.IsFirstCell = true;
            profileLayer.Values.Add(cell);

            // The current profile plot flag from the repository.
            bool checkedValue = repository.GetPlotBoardProfile();

            // The name column shows a fixed label rather than a layer name.
            var addedHeaderValue = Resources.TreeListDataHelper_PopulateBoardProfile_Gerber_Board_Profile;

            // The label is repeated once per extra column, or placed once without extras, to keep
            // the plot cell at CalcPlotColumnIndex.
            if (additionalColumns != null && additionalColumns.Any())
            {
                foreach (var info in additionalColumns)
                {
                    profileLayer.Values.Add(new TreeViewControlCell { Value = addedHeaderValue });
                }
            }
            else
            {
                profileLayer.Values.Add(new TreeViewControlCell { Value = addedHeaderValue });
            }

            profileLayer.Values.Add(new TreeViewControlCell { Value = CreateCheckedContent(checkedValue, (s, e) =>
            {
                // Indeterminate is stored as false.
                var state = ((CheckBox)s).IsChecked.GetValueOrDefault();
                repository.SetPlotBoardProfile(state);
                UpdateCategoriesState(addMirrorColumn, res, additionalColumns.Count());
            }), IsLastCell = true });

            if (addMirrorColumn)
            {
                profileLayer.Values.Add(new TreeViewControlCell { Value = CreateCheckedContent(mirrorChecked, (s, e) =>
                {
                    var value = ((CheckBox)s).IsChecked.GetValueOrDefault();
                    // Profile mirror is stored through the drill-mirror setting keyed by
                    // gfkProfile.
                    repository.SetPlotDrillMirror(fileKind, value);
                    UpdateCategoriesState(true, res, additionalColumns.Count());
                }), IsLastCell = true });
            }

            // Board Outline is expected to exist here, since empty categories are removed only
            // after this step.
            var existingCategory = res.FirstOrDefault(n => (n as TreeViewControlCategory)?.Category == categories[TLayerGroupType.lgtBoardOutline]) as TreeViewControlCategory;
            existingCategory.Tag = RT_GerberOutputs.TGerberFileKind.gfkProfile;

            // Replaces Children entirely, so the profile row becomes the only child.
            existingCategory.Children = new List<TreeViewControlRow>();
            existingCategory.Children.Add(profileLayer);
        }

        // Drills (Drill Files )
        // ├─ Non plated through hole drills (NPTH)
        // ├─ Plated through hole drills (PTH)
        // ├─ Plated blind and buried vias
        // ├─ Micro Via drills
        // └─ Back drilling

        private static void PopulateDrillSubcategories(bool addMirrorColumn, IGerberSettingsRepository repository, ObservableItemsCollection<TreeViewControlRow> res, RT_PCB.IPCB_Board board, IEnumerable<EmbeddedBoardInfo> additionalColumns, List<TV7_Layer> layers)
        {
            // Adds one subcategory under Drills for each mapped drill kind, in enum order. NPTH
            // and PTH each get one read-only row for the regular bottom-to-top pair; the other
            // kinds get one row per drill pair of the matching type, and a kind with no such pair
            // is left out. Drill rows have no mirror cell.
            var drillsCategoryName = categories[TLayerGroupType.lgtDrills];
            var existingCategory = res.FirstOrDefault(n => (n as TreeViewControlCategory)?.Category == drillsCategoryName) as TreeViewControlCategory;
            // The same left indent is applied to Drills, each subcategory and each drill row.
            var leftCorrection = new Thickness(17, 0, 0, 0);
            existingCategory.AdditionalMargin = leftCorrection;

            if (existingCategory.Children == null)
            {
                existingCategory.Children = new List<TreeViewControlRow>();
            }

            // A single counter shared by every subcategory; with ASCII output each row takes the
            // next number, giving 1, 2, 3 in order down the whole Drills category.
            int i = 0;

            bool isAsciiOutputFormat = repository.GetOutputFormat() == RT_GerberOutputs.TOutputFormat.ofkASCII;

            // Drill pairs are read once and filtered per kind below.
            var drillPairs = repository.GetDrillPairs();
            foreach (DrillFileKinds drillFileKind in Enum.GetValues(typeof(DrillFileKinds)))
            {
                if (!subCategories.ContainsKey(drillFileKind))
                {
                    continue;
                }

                // The subcategory's handlers search existingCategory.Children, where it is added,
                // for themselves; lgtDrillDrawing is in the skip list, so no selector button is
                // shown.
                var drillCategory = CreateTreeViewControlCategory(subCategories[drillFileKind], addMirrorColumn, additionalColumns, repository, existingCategory.Children, TLayerGroupType.lgtDrillDrawing);
                // Drill kinds not listed in the switch keep gk_OTHER.
                RT_GerberOutputs.TGerberFileKind gerberFileKind = RT_GerberOutputs.TGerberFileKind.gk_OTHER;
                switch (drillFileKind)
                {
                    case DrillFileKinds.gfkPTH:
                        gerberFileKind = RT_GerberOutputs.TGerberFileKind.gfkPTH;
                        break;
                    case DrillFileKinds.gfkNPTH:
                        gerberFileKind = RT_GerberOutputs.TGerberFileKind.gfkNPTH;
                        break;
                    case DrillFileKinds.gfkBackDrills:
                        gerberFileKind = RT_GerberOutputs.TGerberFileKind.gfkBackdrills;
                        break;
                    case DrillFileKinds.gfkBlindViaHoles:
                        gerberFileKind = RT_GerberOutputs.TGerberFileKind.gfkBlindViaHoles;
                        break;
                    case DrillFileKinds.gfkMicroVias:
                        gerberFileKind = RT_GerberOutputs.TGerberFileKind.gfkMicroVias;
                        break;
                }

                // The file kind in Tag is what UpdateNames, UpdateCategoryChildren and
                // IsValidFileExtension use to tell drill rows apart.
                drillCategory.Tag = gerberFileKind;

                // The subcategory is indented like its parent.
                drillCategory.LeftCorrection = leftCorrection;

                //Add single plated drills layer pair
                if (drillFileKind == DrillFileKinds.gfkNPTH || drillFileKind == DrillFileKinds.gfkPTH)
                {
                    var drillsRow = new TreeViewControlRow();
                    drillsRow.LeftCorrection = leftCorrection;
                    drillsRow.Values = new List<TreeViewControlCell>();

                    V7_Layer layerV7 = new V7_Layer();

                    // The through-hole row is keyed by the bottom and top layers as a regular
                    // pair.
                    var layerId1 = V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eBottomLayer);
                    var layerId2 = V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eTopLayer);

                    bool checkedValue = repository.GetPlotDrill(
                        gerberFileKind,
                        layerId1,
                        layerId2,
                        RT_PCB.TDrillLayerPairType.Regular);

                    // The counter advances only for ASCII output; otherwise -1 is passed and the
                    // name gets no number.
                    if (isAsciiOutputFormat)
                    {
                        i++;
                    }

                    // The row always shows this default; a name stored for this pair is not read
                    // here.
                    string defaultDrillFileName = LayersHelper.GetTargetFileName(
                        board,
                        repository.GetOutputFileNameTemplate(),
                        additionalColumns,
                        layerV7,
                        repository.GetOutputFormat(),
                        isAsciiOutputFormat ? i : -1,
                        gerberFileKind);

                    var drillLayerCell = new TreeViewControlCell();
                    drillLayerCell.BindValue = defaultDrillFileName;
                    // Passed true for read-only, so the through-hole name cannot be edited in the
                    // cell.
                    drillLayerCell.Value = CreateTextEdit(repository, layerV7.Data, gerberFileKind, layers, drillLayerCell, (s, e) =>
                    {
                        if (drillLayerCell.IsUpdating)
                        {
                            return;
                        }

                        var portText = ((FileEditor)s).TextValue;
                        if (ValidateNewLayerName(repository, board, layerV7,
                                gerberFileKind, layers,
                                portText))
                        {
                            if (IsValidFileExtension(repository, layerV7,
                                    gerberFileKind,
                                    portText, out string hint))
                            {
                                repository.SetPlotDrillFileName(
                                    gerberFileKind,
                                    layerId1,
                                    layerId2,
                                    RT_PCB.TDrillLayerPairType.Regular,
                                    GetLayerFileNameNonDefaultOnly(
                                        portText,
                                        defaultDrillFileName));
                            }
                        }
                    }, true);
                    drillLayerCell.IsFirstCell = true;
                    drillsRow.Values.Add(drillLayerCell);

                    // Built from the board's layer names, with no prefix for a regular pair.
                    var LayerPairName = GetLayerPairName(
                        layerId1,
                        layerId2,
                        board,
                        RT_PCB.TDrillLayerPairType.Regular);
                    // The pair name fills every extra column, or the single name column, so the
                    // plot checkbox lands at CalcPlotColumnIndex.
                    if (additionalColumns != null && additionalColumns.Any())
                    {
                        foreach (var info in additionalColumns)
                        {
                            drillsRow.Values.Add(new TreeViewControlCell { Value = LayerPairName });
                        }
                    }
                    else
                    {
                        drillsRow.Values.Add(new TreeViewControlCell { Value = LayerPairName });
                    }
                    // The plot checkbox writes the through-hole plot flag for the regular
                    // bottom-top pair and re-derives all states.
                    drillsRow.Values.Add(new TreeViewControlCell { Value = CreateCheckedContent(checkedValue, (s, e) =>
                    {
                        var state = ((CheckBox)s).IsChecked.GetValueOrDefault();
                        repository.SetPlotDrill(gerberFileKind, layerId1, layerId2, RT_PCB.TDrillLayerPairType.Regular, state);
                        UpdateCategoriesState(addMirrorColumn, res, additionalColumns.Count());
                    }), IsLastCell = true });

                    // Each through-hole subcategory gets exactly one row, so it is always added.
                    drillCategory.Children = new List<TreeViewControlRow>();

                    drillCategory.Children.Add(drillsRow);
                    existingCategory.Children.Add(drillCategory);
                }
                // Special categories
                else
                {
                    foreach (RT_PCB.IPCB_DrillLayerPair drillLayerPair in drillPairs)
                    {
                        TV7_Layer low = PcbLayerHelper.GetState_LowLayerV7(drillLayerPair);
                        TV7_Layer high = PcbLayerHelper.GetState_HighLayerV7(drillLayerPair);
                        var lowLayer = new V7_Layer(low);
                        var highLayer = new V7_Layer(high);
                        // Blind and buried keeps only regular pairs that do not run from the top
                        // layer to the bottom layer; through-board pairs belong to PTH and NPTH.
                        if (drillFileKind == DrillFileKinds.gfkBlindViaHoles &&
                            !(drillLayerPair.GetState_DrillLayerPairType() == RT_PCB.TDrillLayerPairType.Regular
                              && !(lowLayer.IsTopLayer()
                                   && highLayer.IsBottomLayer()
                                   && drillLayerPair.GetState_DrillLayerPairType() ==
                                   RT_PCB.TDrillLayerPairType.Regular)))
                        {
                            continue;
                        }

                        // Micro-via keeps only pairs of the micro-via drill type.
                        if (drillFileKind == DrillFileKinds.gfkMicroVias &&
                            drillLayerPair.GetState_DrillLayerPairType() !=
                            RT_PCB.TDrillLayerPairType.MicroViaDrill)
                        {
                            continue;
                        }

                        // Back-drilling keeps only back-drill pairs.
                        if (drillFileKind == DrillFileKinds.gfkBackDrills &&
                            drillLayerPair.GetState_DrillLayerPairType()
                            != RT_PCB.TDrillLayerPairType.Backdrill)
                        {
                            continue;
                        }

                        // The counter advances only for rows that passed the filters.
                        if (isAsciiOutputFormat)
                        {
                            i++;
                        }

                        var drillsRow = new TreeViewControlRow();
                        drillsRow.LeftCorrection = leftCorrection;
                        drillsRow.Values = new List<TreeViewControlCell>();

                        // No layer is passed to the template, so the name comes from the file
                        // kind.
                        V7_Layer layerV7 = new V7_Layer(RT_PCB.TLayerConstant.cNoLayer);

                        // Electrical layer numbers are ordered so the suffix reads low to high
                        // whatever the pair's direction.
                        int from = LayersHelper.GetElectricalLayerNumber(board, lowLayer);
                        int to = LayersHelper.GetElectricalLayerNumber(board, highLayer);
                        int fromNumber = Math.Min(from, to);
                        int toNumber = Math.Max(from, to);

                        var defaultDrillFileName = LayersHelper.GetTargetFileName(
                            board,
                            repository.GetOutputFileNameTemplate(),
                            additionalColumns,
                            layerV7,
                            repository.GetOutputFormat(),
                            isAsciiOutputFormat ? i : -1,
                            gerberFileKind);

                        // Adds the layer span before ".gbr": layers 3 and 1 turn "name.gbr" into
                        // "name_1_3.gbr". A default without ".gbr" is left unchanged.
                        defaultDrillFileName = defaultDrillFileName.Replace(".gbr", $"_{fromNumber}_{toNumber}.gbr");

                        // The plot flag is read with the pair's own type.
                        bool checkedValue = repository.GetPlotDrill(
                            gerberFileKind,
                            low,
                            high,
                            drillLayerPair.GetState_DrillLayerPairType());

                        // To make default different from the individual cells
                        if (string.IsNullOrEmpty(
                                 repository.GetPlotDrillFileName(gerberFileKind, drillLayerPair)))
                        {
                            // Stores an empty name, meaning default, and re-saves the plot flag
                            // read above unchanged.
                            repository.SetPlotDrillFileName(gerberFileKind, drillLayerPair, "");
                            repository.SetPlotDrillPair(gerberFileKind, drillLayerPair, checkedValue);
                        }

                        // The repository's own description of the pair.
                        var pairName = GetLayerPairName(drillLayerPair);

                        var drillLayerCell = new TreeViewControlCell();
                        // Re-read after the write above, so a pair with nothing stored shows the
                        // default.
                        var storedDrillFileName = repository.GetPlotDrillFileName(gerberFileKind, drillLayerPair);
                        drillLayerCell.BindValue = string.IsNullOrEmpty(storedDrillFileName) ? defaultDrillFileName : storedDrillFileName;

                        // The editor takes the pair itself as target, so uniqueness checks skip
                        // this pair's own entry for this kind.
                        drillLayerCell.Value = CreateTextEdit(repository, drillLayerPair, gerberFileKind, layers, drillLayerCell, (s, e) =>
                        {
                            if (drillLayerCell.IsUpdating)
                            {
                                return;
                            }

                            var portText = ((FileEditor)s).TextValue;
                            if (ValidateNewLayerName(repository, board, drillLayerPair,
                                    gerberFileKind, layers,
                                    portText))
                            {
                                if (IsValidFileExtension(repository, drillLayerPair,
                                        gerberFileKind,
                                        portText, out string hint))
                                {
                                    repository.SetPlotDrillFileName(
                                        gerberFileKind,
                                        drillLayerPair,
                                        GetLayerFileNameNonDefaultOnly(
                                            portText,
                                            defaultDrillFileName));
                                }
                            }
                        }, false);

                        drillLayerCell.IsFirstCell = true;
                        // The pair in Tag lets UpdateNames and UpdateCategoryChildren find it
                        // again.
                        drillsRow.Tag = drillLayerPair;

                        drillsRow.Values.Add(drillLayerCell);

                        // The pair name fills every extra column, or the single name column.
                        if (additionalColumns != null && additionalColumns.Count() > 0)
                        {
                            foreach (var info in additionalColumns)
                            {
                                drillsRow.Values.Add(new TreeViewControlCell { Value = pairName });
                            }
                        }
                        else
                        {
                            drillsRow.Values.Add(new TreeViewControlCell { Value = pairName });
                        }

                        // The plot checkbox writes this pair's plot flag for this kind and
                        // re-derives all states.
                        drillsRow.Values.Add(new TreeViewControlCell { Value = CreateCheckedContent(checkedValue, (s, e) =>
                        {
                            var state = ((CheckBox)s).IsChecked.GetValueOrDefault();
                            repository.SetPlotDrillPair(gerberFileKind, drillLayerPair, state);
                            UpdateCategoriesState(addMirrorColumn, res, additionalColumns.Count());
                        }), IsLastCell = true });
                        // Children is created on the first matching pair, so a kind with no match
                        // leaves it null.
                        if (drillCategory.Children == null)
                        {
                            drillCategory.Children = new List<TreeViewControlRow>();
                        }

                        drillCategory.Children.Add(drillsRow);
                    }

                    // Only subcategories that received at least one row are added.
                    if (drillCategory.Children != null)
                    {
                        existingCategory.Children.Add(drillCategory);
                    }
                }
            }
        }

        /// <summary>
        /// Fills the Drill drawing and Drill guide categories with one row per drill pair each,
        /// tagging each category with its file kind. Numbering restarts at 1 for each of the two
        /// groups. Mirror is a single setting per file kind: every row starts from it and every
        /// row's mirror checkbox writes the same setting.
        /// </summary>
        private static void PopulateDrillDrawingAndDrillGuide(bool addMirrorColumn, IGerberSettingsRepository repository, ObservableItemsCollection<TreeViewControlRow> res, RT_PCB.IPCB_Board board, IEnumerable<EmbeddedBoardInfo> additionalColumns, List<TV7_Layer> layers)
        {
            var drillPairs = repository.GetDrillPairs();
            foreach (var groupType in new[] { TLayerGroupType.lgtDrillDrawing, TLayerGroupType.lgtDrillGuide })
            {
                // The first pair gets 1, the next 2, and so on within this group only.
                int drillFileCounter = 1;

                var categoryName = categories[groupType];
                // Both categories come from CreateDefaultCategories and are present here, since
                // removal runs later.
                var existingCategory = res.FirstOrDefault(n => (n as TreeViewControlCategory)?.Category == categoryName) as TreeViewControlCategory;
                RT_GerberOutputs.TGerberFileKind gerberFileKind =
                    groupType == TLayerGroupType.lgtDrillGuide
                        ? RT_GerberOutputs.TGerberFileKind.gfkDrillGuide
                        : RT_GerberOutputs.TGerberFileKind.gfkDrillDrawing;

                existingCategory.Tag = gerberFileKind;

                // One mirror value per kind, shared by every row of the group.
                bool mirrorChecked = repository.GetPlotDrillMirror(gerberFileKind);

                foreach (var drillLayerPair in drillPairs)
                {
                    TV7_Layer low = PcbLayerHelper.GetState_LowLayerV7(drillLayerPair);
                    TV7_Layer high = PcbLayerHelper.GetState_HighLayerV7(drillLayerPair);

                    if (existingCategory.Children == null)
                    {
                        existingCategory.Children = new List<TreeViewControlRow>();
                    }

                    var drillsRow = new TreeViewControlRow();
                    drillsRow.Tag = drillLayerPair;
                    drillsRow.Values = new List<TreeViewControlCell>();

                    // The layer constant selects the drawing or guide layer for the template.
                    V7_Layer layerV7 = new V7_Layer(
                        groupType == TLayerGroupType.lgtDrillGuide ? RT_PCB.TLayerConstant.cDrillGuide : RT_PCB.TLayerConstant.cDrillDrawing);

                    var fileName = repository.GetPlotDrillFileName(gerberFileKind, drillLayerPair);

                    // Uses gk_OTHER as the kind and the counter as the number, then advances the
                    // counter.
                    var defaultDrillFileName = LayersHelper.GetTargetFileName(
                        board,
                        repository.GetOutputFileNameTemplate(),
                        additionalColumns,
                        layerV7,
                        repository.GetOutputFormat(),
                        drillFileCounter++,
                        RT_GerberOutputs.TGerberFileKind.gk_OTHER);

                    // Current plot flag for this pair under this kind.
                    var checkedValue = repository.GetPlotDrillPair(gerberFileKind, drillLayerPair);

                    // To make default different from the individual cells
                    if (string.IsNullOrEmpty(fileName))
                    {
                        // When nothing is stored, the default is shown and "" is stored for it.
                        fileName = defaultDrillFileName;
                        repository.SetPlotDrillFileName(gerberFileKind, drillLayerPair, "");
                        repository.SetPlotDrillPair(gerberFileKind, drillLayerPair, checkedValue);
                    }

                    var pairName = GetLayerPairName(drillLayerPair);

                    var drillLayerCell = new TreeViewControlCell();
                    drillLayerCell.BindValue = fileName;
                    // The pair is the validation target, so its own entry for this kind is not
                    // counted as a clash.
                    drillLayerCell.Value = CreateTextEdit(repository, drillLayerPair, gerberFileKind, layers, drillLayerCell, (s, e) =>
                    {
                        if (drillLayerCell.IsUpdating)
                        {
                            return;
                        }

                        var portText = ((FileEditor)s).TextValue;
                        if (ValidateNewLayerName(repository, board, drillLayerPair,
                                gerberFileKind, layers,
                                portText))
                        {
                            if (IsValidFileExtension(repository, drillLayerPair,
                                    gerberFileKind,
                                    portText, out string hint))
                            {
                                // Stores "" when the entered name equals this row's default.
                                repository.SetPlotDrillFileName(
                                    gerberFileKind,
                                    drillLayerPair,
                                    GetLayerFileNameNonDefaultOnly(portText,
                                        defaultDrillFileName));
                            }
                        }
                    }, false);
                    drillLayerCell.IsFirstCell = true;
                    drillsRow.Values.Add(drillLayerCell);

                    // The pair name fills every extra column, or the single name column.
                    if (additionalColumns != null && additionalColumns.Any())
                    {
                        foreach (var info in additionalColumns)
                        {
                            drillsRow.Values.Add(new TreeViewControlCell { Value = pairName });
                        }
                    }
                    else
                    {
                        drillsRow.Values.Add(new TreeViewControlCell { Value = pairName });
                    }

                    // The plot checkbox writes this pair's plot flag for this kind and re-derives
                    // all states.
                    drillsRow.Values.Add(new TreeViewControlCell { Value = CreateCheckedContent(checkedValue, (s, e) =>
                    {
                        var state = ((CheckBox)s).IsChecked.GetValueOrDefault();
                        repository.SetPlotDrillPair(gerberFileKind, drillLayerPair, state);
                        UpdateCategoriesState(addMirrorColumn, res, additionalColumns.Count());
                    }), IsLastCell = true });

                    if (addMirrorColumn)
                    {
                        // Writes the shared per-kind mirror setting, so it applies to every row in
                        // the group.
                        drillsRow.Values.Add(new TreeViewControlCell { Value = CreateCheckedContent(mirrorChecked, (s, e) =>
                        {
                            var state = ((CheckBox)s).IsChecked.GetValueOrDefault();
                            repository.SetPlotDrillMirror(gerberFileKind, state);
                            UpdateCategoriesState(true, res, additionalColumns.Count());
                        }), IsLastCell = true });
                    }

                    existingCategory.Children.Add(drillsRow);
                }
            }
        }

        /// <summary>
        /// Prefixes the pair type tag, none for regular pairs, and joins the two layer names with "
        /// - ". With a board the board's layer names are used; with null, generic top, bottom, mid
        /// or undefined names are used.
        /// </summary>
        private static string GetLayerPairName(TV7_Layer l1, TV7_Layer l2, RT_PCB.IPCB_Board board, RT_PCB.TDrillLayerPairType pairType)
        {
            string prefix = "";
            switch (pairType)
            {
                case RT_PCB.TDrillLayerPairType.MicroViaDrill:
                    prefix = "[uVia]";
                    break;
                case RT_PCB.TDrillLayerPairType.Backdrill:
                    prefix = "[BD]";
                    break;
            }

            if (board == null)
            {
                return prefix + GetViaLayerName(l1) + " - " + GetViaLayerName(l2);
            }

            return prefix + board.LayerName(l1) + " - " + board.LayerName(l2);
        }

        /// <summary>
        /// Returns layer name (top/bottom/mid/undefined)
        /// </summary>
        private static string GetViaLayerName(TV7_Layer layer)
        {
            // Mid layers get their ID minus one as suffix, so ID 3 gives the mid-layer name
            // followed by 2; layers that are neither top, bottom nor mid get their raw ID.
            var layerObject = new V7_Layer(layer);
            if (layerObject.IsTopLayer())
            {
                return Resource.FabricationDialog_TopLayerDefaultName;
            }

            if (layerObject.IsBottomLayer())
            {
                return Resource.FabricationDialog_BottomLayerDefaultName;
            }

            if (layerObject.IsMidLayer())
            {
                return $"{Resource.FabricationDialog_MidLayerDefaultName}{layerObject.ID - 1}";
            }

            return $"{Resource.FabricationDialog_UndefinedLayerDefaultName}{layerObject.ID}";
        }

        /// <summary>
        /// Returns layer pair name for varios layers categories.
        /// </summary>
        private static string GetLayerPairName(RT_PCB.IPCB_DrillLayerPair layerPair)
        {
            // The pair's own description is used as it is.
            return layerPair.GetState_Description();
        }

        /// <summary>
        /// Shows the mechanical layer selector dialog
        /// </summary>
        public static bool ShowMechanicalLayerSelectorDialog(
            IGerberSettingsRepository repository,
            TLayerGroupType groupType,
            TreeViewControlCategory dataObject)
        {
            // Opens the modal mechanical-layer selector for one group, or for all groups when
            // groupType is lgtAll. Rows start from the group's set; on OK each row's state is
            // applied and the category's layer text is refreshed, and it returns true. On cancel
            // nothing is written and it returns false.
            var mechLayersViewModel = new GerberMachanicalLayerSelectorViewModel();
            // The title joins a fixed prefix with the group's display name, so groupType must be
            // in the categories map.
            mechLayersViewModel.Title = Resource.FabricationDialog_AddMechanicalLayersTo + categories[groupType];

            // Columns are built before rows; the header checkbox is therefore created while
            // TreeViewData is still null, which gives it an indeterminate starting value.
            mechLayersViewModel.TreeViewColumnData = PopulateLayerSelectorTreeViewControlColumns(mechLayersViewModel);
            // Also hands back the group's repository layer set, which the non-All branch edits and
            // stores.
            mechLayersViewModel.TreeViewData = PopulateLayerSelectorTreeViewControlData(
                repository,
                mechLayersViewModel,
                groupType,
                out RT_PCB.IPCB_LayerSet layerSet,
                null);

            ((CheckBox)mechLayersViewModel.TreeViewColumnData[1].Header).IsChecked =
                UpdateLayerSelectorAllCheckedState(mechLayersViewModel);

            var mechLayers =
                new GerberMachanicalLayerSelectorView(mechLayersViewModel);

            // Repository changes happen only after a true dialog result.
            var result = mechLayers.ShowDialog();
            if (result.GetValueOrDefault())
            {
                if (groupType == TLayerGroupType.lgtAll)
                {
                    // For All, each layer's state is applied across every non-skipped group;
                    // indeterminate rows are ignored there.
                    foreach (var row in mechLayersViewModel.TreeViewData)
                    {
                        var layerId = (TV7_Layer)row.Tag;
                        var checkbox = row.Values[1].Value as CheckBox;
                        var isChecked = checkbox?.IsChecked;
                        SetAddMechanicalLayerToAll(repository, layerId, isChecked);
                    }
                }
                else
                {
                    foreach (var row in mechLayersViewModel.TreeViewData)
                    {
                        var layerId = (TV7_Layer)row.Tag;
                        var checkbox = row.Values[1].Value as CheckBox;
                        var isChecked = checkbox?.IsChecked;
                        // Indeterminate rows leave the layer's membership unchanged.
                        if (isChecked != null)
                        {
                            // Only adds a layer that is checked and not already in the set.
                            if (!layerSet.Contains(layerId) && isChecked.GetValueOrDefault())
                            {
                                layerSet.Include(layerId);
                            }

                            // Only removes a layer that is unchecked and currently in the set.
                            if (layerSet.Contains(layerId) && (false == isChecked))
                            {
                                layerSet.Exclude(layerId);
                            }
                        }
                    }

                    // The edited set is stored once after all rows are applied.
                    repository.SetMechanicalLayersToGroup(ConvertGroupType(groupType), layerSet);
                }

                // dataObject is null when called from the column header; the caller then rebuilds
                // the rows itself.
                if (dataObject != null)
                {
                    dataObject.CategoryLayersString = GetMechanicalLayersString(
                        groupType,
                        repository);
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Groups that take no mechanical layers through the selector: they get no title button,
        /// and All operations skip them.
        /// </summary>
        public static bool ShoudSkipTLayerGroupType(TLayerGroupType groupType)
        {
            if (groupType == TLayerGroupType.lgtAll ||
                groupType == TLayerGroupType.lgtDrillDrawing
                || groupType == TLayerGroupType.lgtDrillGuide
                || groupType == TLayerGroupType.lgtOtherLayers
                || groupType == TLayerGroupType.lgtDrills
                || groupType == TLayerGroupType.lgtLayerClass)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the layer to, or removes it from, the mechanical set of every non-skipped group
        /// type in the enum, stores only sets that changed, and then records the per-layer
        /// all-groups flag. An indeterminate value changes nothing.
        /// </summary>
        private static void SetAddMechanicalLayerToAll(IGerberSettingsRepository repository, TV7_Layer layerId, bool? checkedValue)
        {
            if (checkedValue == null)
            {
                return;
            }

            foreach (TLayerGroupType layerGroupType in Enum.GetValues(typeof(TLayerGroupType)))
            {
                // Reset per group, so only sets that actually changed are written back.
                var changed = false;
                if (ShoudSkipTLayerGroupType(layerGroupType))
                {
                    continue;
                }

                // Several group types map to one repository set through ConvertGroupType, so the
                // same set can be fetched more than once here.
                var layerSet = repository.GetMechanicalLayersToGroup(ConvertGroupType(layerGroupType));
                if (checkedValue.Value)
                {
                    if (!layerSet.Contains(layerId))
                    {
                        layerSet.Include(layerId);
                        changed = true;
                    }
                }
                else
                {
                    if (layerSet.Contains(layerId))
                    {
                        layerSet.Exclude(layerId);
                        changed = true;
                    }
                }

                if (changed)
                {
                    repository.SetMechanicalLayersToGroup(ConvertGroupType(layerGroupType), layerSet);
                }
            }

            // The all-groups flag is stored even when no set changed.
            repository.SetAddMechanicalLayerToAll(layerId, checkedValue.Value);
        }

        /// <summary>
        /// Tri-state membership across every non-skipped group: true when the layer is in all of
        /// their sets, false when it is in none, null otherwise; in 2 of 5 sets gives null. With no
        /// groups to check, it returns true.
        /// </summary>
        private static bool? GetAddMechanicalLayerToAll(IGerberSettingsRepository repository, TV7_Layer layerId)
        {
            var checkedValue = true;
            var unCheckedValue = true;

            foreach (TLayerGroupType layerGroupType in Enum.GetValues(typeof(TLayerGroupType)))
            {
                if (ShoudSkipTLayerGroupType(layerGroupType))
                {
                    continue;
                }

                var contains = repository.GetMechanicalLayersToGroup(ConvertGroupType(layerGroupType)).Contains(layerId);

                checkedValue = checkedValue && contains;
                unCheckedValue = unCheckedValue && !contains;
            }

            if (checkedValue)
            {
                return true;
            }

            if (unCheckedValue)
            {
                return false;
            }

            return null;
        }

        /// <summary>
        /// Builds one selector row per mechanical layer that has a category, leaving out coverlay
        /// top and bottom outlines and, when IPC-4761 support is off, via-structure layers. Each
        /// row holds the layer name and a checkbox that starts from the group's set, or from the
        /// all-groups membership for lgtAll; names of checked rows are added to layersString when
        /// it is given.
        /// </summary>
        private static ObservableItemsCollection<TreeViewControlRow> PopulateLayerSelectorTreeViewControlData(
            IGerberSettingsRepository repository,
            GerberMachanicalLayerSelectorViewModel viewModel,
            TLayerGroupType groupType,
            out RT_PCB.IPCB_LayerSet layerSet,
            IList<string> layersString)
        {
            var result = new ObservableItemsCollection<TreeViewControlRow>();
            var board = repository.GetBoard();
            // For lgtAll this is the board outline set through ConvertGroupType; the All path uses
            // GetAddMechanicalLayerToAll instead.
            layerSet = repository.GetMechanicalLayersToGroup(ConvertGroupType(groupType));

            //Init wizard settings
            repository.PrepareLayerNames();

            for (int i = 0; i < repository.GetLayerNamesCount(); i++)
            {
                TV7_Layer layerId = repository.GetLayerNamesLayerForItem(i);
                RT_CommonInterfaces.IStrings drillNames = repository.GetLayerNamesForItem(i);

                // The layer wrapper feeds the mechanical, coverlay and group tests below.
                var layerObject = new V7_Layer((layerId));

                if (!layerObject.IsMechanicalLayer())
                {
                    continue;
                }

                if (layerObject.IsCoverlayOutlineTopLayer() || layerObject.IsCoverlayOutlineBottomLayer())
                {
                    continue;
                }

                TLayerGroupType layerGroupType = GetLayerGroupByLayer(layerObject, board);
                if (layerGroupType == TLayerGroupType.lgtViaStructures &&
                    !OptionsHelper.IsIPC4761Support())
                {
                    continue;
                }

                if (!categories.ContainsKey(layerGroupType))
                {
                    continue;
                }

                string categoryName = categories[layerGroupType];
                TV7_Layer layerV7Id = layerId;

                var layerRow = new TreeViewControlRow();
                // The layer id in Tag is what the dialog's OK handling reads back.
                layerRow.Tag = layerV7Id;
                layerRow.Values = new List<TreeViewControlCell>();
                // The displayed name is the board's layer name, not the output file name.
                string name = board.LayerName(layerId);

                layerRow.Values.Add(new TreeViewControlCell() { Value = name, IsFirstCell = true });

                bool? checkedValue = false;

                if (groupType == TLayerGroupType.lgtAll)
                {
                    checkedValue = GetAddMechanicalLayerToAll(repository, layerV7Id);
                }
                else
                {
                    checkedValue = layerSet.Contains(layerId);
                }

                // Only fully checked layers count toward the category's layer text; indeterminate
                // ones do not.
                if (checkedValue.HasValue && checkedValue.Value)
                {
                    layersString?.Add(name);
                }

                // A row click recomputes the header checkbox unless a bulk change from the header
                // is running; viewModel is only dereferenced when the row is clicked.
                layerRow.Values.Add(new TreeViewControlCell() { Value = CreateCheckedContent(checkedValue, (sender, args) =>
                {
                    if (viewModel.IsUpdating)
                    {
                        return;
                    }

                    ((CheckBox)viewModel.TreeViewColumnData[1].Header).IsChecked =
                        UpdateLayerSelectorAllCheckedState(viewModel);
                }, horizontalAlignment: HorizontalAlignment.Left, margin: new Thickness(3, 0, 0, 0)), IsLastCell = true });
                result.Add(layerRow);
            }

            return result;
        }

        /// <summary>
        /// Sets every row to the header's value; IsUpdating stops each row handler from recomputing
        /// the header once per row.
        /// </summary>
        private static void UpdateLayerSelectorAllChecked(GerberMachanicalLayerSelectorViewModel viewModel, bool newValue)
        {
            viewModel.IsUpdating = true;
            foreach (var row in viewModel.TreeViewData)
            {
                ((CheckBox)(row.Values[1].Value)).IsChecked = newValue;
            }

            viewModel.IsUpdating = false;
        }

        /// <summary>
        /// Tri-state summary of the row checkboxes: null as soon as any row is indeterminate or has
        /// no checkbox, null when there is no data, true when all are checked (including an empty
        /// list), false when all are unchecked, and null for a mix.
        /// </summary>
        private static bool? UpdateLayerSelectorAllCheckedState(GerberMachanicalLayerSelectorViewModel viewModel)
        {
            var checkedValue = true;
            var unCheckedValue = true;
            if (viewModel.TreeViewData != null)
            {
                foreach (var row in viewModel.TreeViewData)
                {
                    bool? isChecked = (row.Values[1].Value as CheckBox)?.IsChecked;
                    if (isChecked == null)
                    {
                        return null;
                    }

                    var value = isChecked.Value;
                    checkedValue = checkedValue && value;
                    unCheckedValue = unCheckedValue && !value;
                }
            }
            else
            {
                return null;
            }

            if (checkedValue)
            {
                return true;
            }

            if (unCheckedValue)
            {
                return false;
            }

            return null;
        }

        /// <summary>
        /// Two columns: the layer name and a header checkbox that sets every row at once. The
        /// header's starting state is computed from viewModel now and corrected by the caller once
        /// rows exist.
        /// </summary>
        private static ObservableCollection<TreeViewControlColumn> PopulateLayerSelectorTreeViewControlColumns(GerberMachanicalLayerSelectorViewModel viewModel)
        {
            return new ObservableCollection<TreeViewControlColumn>
            {
                new TreeViewControlColumn
                {
                    Header = Resource.FabricationDialog_LayerName,
                    IsFirstColumn = true,
                    AllowResize = false
                },
                new TreeViewControlColumn
                {
                    Header = CreateCheckedContent(UpdateLayerSelectorAllCheckedState(viewModel), (s, e) =>
                    {
                        // An indeterminate header is applied as unchecked.
                        var newValue = ((CheckBox)s).IsChecked.GetValueOrDefault();
                        UpdateLayerSelectorAllChecked(viewModel, newValue);
                    }, horizontalAlignment: HorizontalAlignment.Left),
                    Width = 41,
                    IsLastColumn = true
                }
            };
        }

        /// <summary>
        /// Removes each mapped category that has null or empty Children. Every mapped category must
        /// be present in res, since the lookup result is used without a null check; category rows
        /// outside the map, such as Layer Classes, are never removed here.
        /// </summary>
        private static void RemoveEmptyCategories(ObservableItemsCollection<TreeViewControlRow> res)
        {
            foreach (TLayerGroupType groupType in Enum.GetValues(typeof(TLayerGroupType)))
            {
                if (!categories.ContainsKey(groupType))
                {
                    continue;
                }

                string categoryName = categories[groupType];
                var existingCategory = res.FirstOrDefault(n => (n as TreeViewControlCategory)?.Category == categoryName) as TreeViewControlCategory;
                if (existingCategory.Children == null || existingCategory.Children.Count <= 0)
                {
                    res.Remove(existingCategory);
                }
            }
        }

        /// <summary>
        /// Extension is taken from existing (old) file name and if new one is not the same, function returns false.
        /// </summary>
        public static bool IsValidFileExtension(
            IGerberSettingsRepository repository,
            object layerID,
            RT_GerberOutputs.TGerberFileKind fileKind,
            string fileName,
            out string hint)
        {
            // Anything that is not a TV7_Layer is treated as a drill layer pair, except for the
            // board profile.
            bool isLayer = layerID is TV7_Layer;

            string oldFileName = "";
            if (fileKind == RT_GerberOutputs.TGerberFileKind.gfkProfile)
            {
                // For the profile the old name is the new name itself, so a profile name passes if
                // it has any extension and fails if it has none.
                oldFileName = fileName;
            }
            else if (isLayer)
            {
                // Layers compare against their stored name, which is empty while the default is
                // used.
                oldFileName = repository.GetLayerName((TV7_Layer)layerID);
            }
            else
            {
                oldFileName = repository.GetPlotDrillFileName(fileKind, (RT_PCB.IPCB_DrillLayerPair)layerID);
            }

            var existingExtension = Path.GetExtension(oldFileName);
            var newExtension = Path.GetExtension(fileName);
            // The hint always carries the old extension, whatever the result.
            hint = existingExtension;

            // With no stored name (the default in use), any new name passes, with or without an
            // extension.
            if (string.IsNullOrEmpty(oldFileName))
            {
                return true;
            }

            // A new name without an extension is rejected whenever an old name exists.
            if (string.IsNullOrEmpty(newExtension))
            {
                return false;
            }

            // Extensions are compared case-insensitively, so ".GBR" matches ".gbr".
            return string.Equals(existingExtension, newExtension, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// File (layer) name isn't used by any other layer
        /// </summary>
        public static bool ValidateNewLayerName(
            IGerberSettingsRepository repository,
            RT_PCB.IPCB_Board board,
            object clayerID,
            RT_GerberOutputs.TGerberFileKind fileKind,
            IEnumerable<TV7_Layer> layers,
            string newName)
        {
            // Layers
            foreach (TV7_Layer clayer in layers)
            {
                // Rejects newName if it exactly (case-sensitively) equals the effective name of
                // any other layer or any stored drill or drawing file name; the target's own entry
                // is skipped. Layers without a stored name are compared by their template default
                // with no counter.
                var clayerObject = new V7_Layer(clayer);
                // The target layer is recognised by ID, so its current name never counts as a
                // clash.
                if (clayerID is TV7_Layer layerV7 && clayer.ID == layerV7.ID)
                {
                    continue;
                }

                string layerName = repository.GetLayerName(clayer);

                // A blank stored name means the default, so the default is what other names must
                // not collide with.
                if (string.IsNullOrWhiteSpace(layerName))
                {
                    layerName = LayersHelper.GetTargetFileName(
                        board,
                        repository.GetOutputFileNameTemplate(),
                        repository.GetAdditionalColumns(),
                        clayerObject,
                        repository.GetOutputFormat(),
                        -1,
                        RT_GerberOutputs.TGerberFileKind.gk_OTHER);
                }

                // The first clash ends the check.
                if (newName == layerName)
                {
                    return false;
                }
            }

            // Drill and drawing file names
            var drillPairs = repository.GetDrillPairs();
            // Every drill and drawing kind is checked against every pair, whether or not that
            // combination appears in the tree.
            var fileKinds = new[]
            {
                RT_GerberOutputs.TGerberFileKind.gfkDrillGuide,
                RT_GerberOutputs.TGerberFileKind.gfkDrillDrawing,
                RT_GerberOutputs.TGerberFileKind.gfkPTH,
                RT_GerberOutputs.TGerberFileKind.gfkNPTH,
                RT_GerberOutputs.TGerberFileKind.gfkBackdrills,
                RT_GerberOutputs.TGerberFileKind.gfkBlindViaHoles,
                RT_GerberOutputs.TGerberFileKind.gfkMicroVias,
            };

            foreach (var gerberDrillFileKind in fileKinds)
            {
                foreach (RT_PCB.IPCB_DrillLayerPair drillPair in drillPairs)
                {
                    // Stored names are compared as they are: a pair with nothing stored has an
                    // empty name, so an empty newName clashes with it.
                    string fileName = repository.GetPlotDrillFileName(gerberDrillFileKind, drillPair);
                    // Skips the target's own entry only for the same file kind; the same pair
                    // under another kind is still compared.
                    if (clayerID is RT_PCB.IPCB_DrillLayerPair idDrillLayerpair && drillPair.IsSimilarTo(idDrillLayerpair) && gerberDrillFileKind == fileKind)
                    {
                        continue;
                    }

                    // Matching is exact and case-sensitive.
                    if (newName == fileName)
                    {
                        return false;
                    }
                }
            }

            // No clash was found among layers or drill files.
            return true;
        }

        /// <summary>
        /// Allows to enable all when all disabled
        /// </summary>
        private static bool AllowEnableCategoriesByDefault(IEnumerable<TreeViewControlRow> rows, int plotIndex)
        {
            // True only when every row's plot checkbox is unchecked; indeterminate counts as
            // checked, so [false, null] gives false, and an empty list gives true. Each row must
            // be a category row.
            var anyCheckedExit = false;

            foreach (TreeViewControlCategory treeCategory in rows)
            {
                var isChecked = ((CheckBox)(treeCategory.Values[plotIndex].Value)).IsChecked;
                anyCheckedExit |= isChecked.GetValueOrDefault(true);
            }

            //If no any already checked then we can enable by default.
            return !anyCheckedExit;
        }

        /// <summary>
        /// Changes categories states by some default conditions
        /// </summary>
        public static void EnableCategoriesByDefault(IEnumerable<TreeViewControlRow> rows, int additionalColumnCount)
        {
            // Plot index follows the extra-column count.
            var plotIndex = CalcPlotColumnIndex(additionalColumnCount);

            // Nothing changes once any category is checked or indeterminate.
            if (!AllowEnableCategoriesByDefault(rows, plotIndex))
            {
                return;
            }

            foreach (TreeViewControlCategory treeCategory in rows)
            {
                // Checks plot on these six categories only; each change raises the category
                // handler, which pushes the value to the children and, through their handlers,
                // into the repository. Categories removed as empty are simply not found.
                if (treeCategory.Category == categories[TLayerGroupType.lgtCopperLayers] ||
                    treeCategory.Category == categories[TLayerGroupType.lgtSilkscreen] ||
                    treeCategory.Category == categories[TLayerGroupType.lgtSolderMask] ||
                    treeCategory.Category == categories[TLayerGroupType.lgtPasteMask] ||
                    treeCategory.Category == categories[TLayerGroupType.lgtDrills] ||
                    treeCategory.Category == categories[TLayerGroupType.lgtBoardOutline])
                {
                    ((CheckBox)(treeCategory.Values[plotIndex].Value)).IsChecked = true;
                }
            }
        }

        /// <summary>
        /// Builds the headers matching the row layout: File Name, then one column per extra column
        /// or a single Layer Name column, then Plot and, when asked, Mirror. With 3 extras and
        /// mirror that is 6 columns, with plot at 4 and mirror at 5, matching CalcPlotColumnIndex
        /// and CalcMirrorColumnIndex.
        /// </summary>
        public static ObservableCollection<TreeViewControlColumn> PopulateTreeViewControlColumns(IGerberSettingsRepository repository, bool addMirrorColumn, Action updateRows)
        {
            var extraColumns = repository.GetAdditionalColumns();
            var result = new ObservableCollection<TreeViewControlColumn>();

            result.Add(new TreeViewControlColumn
            {
                Header = Resource.FabricationDialog_FileName,
                IsFirstColumn = true
            });

            // Each extra column takes its header from its ColumnName.
            if (extraColumns.Any())
            {
                foreach (var info in extraColumns)
                {
                    result.Add(new TreeViewControlColumn
                    {
                        Header = info.ColumnName
                    });
                }
            }
            else
            {
                result.Add(new TreeViewControlColumn
                {
                    Header = Resource.FabricationDialog_LayerName
                });
            }

            // The last name column's header is turned into text plus a button that opens the
            // selector for all groups.
            TreeViewControlColumn boardNameCol = result.Last();
            boardNameCol.AllowResize = false;
            // The header must still be a string at this point; both branches above set a string.
            var boardHeader = (string)boardNameCol.Header;

            boardNameCol.Header = CreateHeaderTitle(boardHeader, new SimpleCommand(() =>
            {
                if (ShowMechanicalLayerSelectorDialog(repository, TLayerGroupType.lgtAll, null))
                {
                    // The rows are rebuilt only when the dialog was confirmed.
                    updateRows();
                }
            }));

            // Plot and Mirror columns have a fixed width and cannot be resized.
            result.Add(new TreeViewControlColumn { Header = Resource.FabricationDialog_Plot, Width = 52, AllowResize = false });
            if (addMirrorColumn)
            {
                result.Add(new TreeViewControlColumn { Header = Resource.FabricationDialog_Mirror, Width = 52, IsLastColumn = true, AllowResize = false });
            }

            return result;
        }

        /// <summary>
        /// Updates data in already existing lists without creation of persistent view models. Discards all unsaved changes
        /// </summary>
        public static int UpdateNames(IEnumerable<TreeViewControlRow> rows, IGerberSettingsRepository repository, int startCounter = 0)
        {
            // Resets each name cell in the tree to its default and stores "" for it in the
            // repository, recursing into subcategories. Each top-level category restarts numbering
            // at startCounter; a subcategory's result, the last number it assigned or 0 if none,
            // becomes the counter for the rows after it. The value returned is the last number
            // assigned at this level, or 0.
            var drillCounter = 0;
            var board = repository.GetBoard();
            // Output format decides which rows consume a number.
            var outputFormat = repository.GetOutputFormat();

            // Layer defaults come from the template only, ignoring stored names.
            var layerDefaultName = GetDefaultUniqueLayerNames(repository, false);

            // Every row passed in must be a category row.
            foreach (TreeViewControlCategory row in rows)
            {
                if (row.Children != null)
                {
                    var counter = startCounter;
                    foreach (var childRow in row.Children)
                    {
                        var defaultName = "";

                        if (childRow is TreeViewControlCategory subCategory)
                        {
                            // Numbering continues through the subcategory and resumes from what it
                            // returns.
                            counter = UpdateNames(new List<TreeViewControlRow>() { subCategory }, repository, counter);
                        }
                        else
                        {
                            // Rows not changed below use no layer for the template.
                            RT_PCB.TLayerConstant layerConstant = RT_PCB.TLayerConstant.cNoLayer;
                            if (childRow.Tag == null)
                            {
                                // A row without Tag is a PTH, NPTH or profile row, so its category
                                // Tag must hold a file kind or this cast fails.
                                var fileKind = (RT_GerberOutputs.TGerberFileKind)row.Tag;

                                // Only through-hole rows with ASCII output consume a number.
                                bool isDrillFileCount = (fileKind == RT_GerberOutputs.TGerberFileKind.gfkNPTH ||
                                     fileKind ==
                                     RT_GerberOutputs.TGerberFileKind.gfkPTH) &&
                                                        outputFormat == RT_GerberOutputs.TOutputFormat.ofkASCII;
                                if (isDrillFileCount)
                                {
                                    counter++;
                                    drillCounter = counter;
                                }

                                defaultName = LayersHelper.GetTargetFileName(
                                    board,
                                    repository.GetOutputFileNameTemplate(),
                                    repository.GetAdditionalColumns(),
                                    new V7_Layer(layerConstant),
                                    outputFormat,
                                    isDrillFileCount ? counter : -1,
                                    fileKind);

                                // Clears the stored name for the regular bottom-top pair, so the
                                // default is used.
                                if (fileKind == RT_GerberOutputs.TGerberFileKind.gfkNPTH ||
                                    fileKind == RT_GerberOutputs.TGerberFileKind.gfkPTH)
                                {
                                    var layerId1 = V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eBottomLayer);
                                    var layerId2 = V7_Layer.V6ToV7(RT_PCB.TV6_Layer.eTopLayer);
                                    repository.SetPlotDrillFileName(
                                        fileKind,
                                        layerId1,
                                        layerId2,
                                        RT_PCB.TDrillLayerPairType.Regular,
                                        "");
                                }
                                else if (fileKind == RT_GerberOutputs.TGerberFileKind.gfkProfile)
                                {
                                    // The profile name is cleared the same way.
                                    repository.SetPlotBoardProfileFileName("");
                                }
                            }
                            else
                            {
                                if (childRow.Tag is RT_PCB.IPCB_DrillLayerPair drillLayerPair)
                                {
                                    RT_GerberOutputs.TGerberFileKind fileKind = (RT_GerberOutputs.TGerberFileKind)row.Tag;
                                    // Drawing and guide rows use their own layer constant for the
                                    // template.
                                    if (fileKind == RT_GerberOutputs.TGerberFileKind.gfkDrillGuide)
                                    {
                                        layerConstant = RT_PCB.TLayerConstant.cDrillGuide;
                                    }

                                    if (fileKind == RT_GerberOutputs.TGerberFileKind.gfkDrillDrawing)
                                    {
                                        layerConstant = RT_PCB.TLayerConstant.cDrillDrawing;
                                    }

                                    bool isDrawingOrGuide = fileKind == RT_GerberOutputs.TGerberFileKind.gfkDrillDrawing ||
                                                            fileKind == RT_GerberOutputs.TGerberFileKind.gfkDrillGuide;
                                    // Drawing and guide rows always take a number; other drill
                                    // kinds only with ASCII output.
                                    bool isDrillFileCount = isDrawingOrGuide || outputFormat == RT_GerberOutputs.TOutputFormat.ofkASCII;
                                    if (isDrillFileCount)
                                    {
                                        counter++;
                                        drillCounter = counter;
                                    }

                                    defaultName = LayersHelper.GetTargetFileName(
                                        board,
                                        repository.GetOutputFileNameTemplate(),
                                        repository.GetAdditionalColumns(),
                                        new V7_Layer(layerConstant),
                                        outputFormat,
                                        isDrillFileCount ? counter : -1,
                                        fileKind);

                                    // Only the special drill kinds add the layer span before
                                    // ".gbr", as in PopulateDrillSubcategories.
                                    if (!isDrawingOrGuide)
                                    {
                                        var low = PcbLayerHelper.GetState_LowLayerV7(drillLayerPair);
                                        var high = PcbLayerHelper.GetState_HighLayerV7(drillLayerPair);
                                        var lowLayer = new V7_Layer(low);
                                        var highLayer = new V7_Layer(high);
                                        int from = LayersHelper.GetElectricalLayerNumber(board, lowLayer);
                                        int to = LayersHelper.GetElectricalLayerNumber(board, highLayer);
                                        int fromNumber = Math.Min(from, to);
                                        int toNumber = Math.Max(from, to);
                                        defaultName = defaultName.Replace(".gbr", $"_{fromNumber}_{toNumber}.gbr");
                                    }

                                    // Clears the stored name for this pair and kind.
                                    repository.SetPlotDrillFileName(fileKind, drillLayerPair, "");
                                }
                                else
                                {
                                    TV7_Layer clayerID = (TV7_Layer)childRow.Tag;
                                    // Layer rows clear their stored name only when a default
                                    // exists; otherwise the stored name is kept and the cell gets
                                    // a null name.
                                    if (layerDefaultName.TryGetValue(clayerID, out defaultName))
                                    {
                                        repository.SetLayerName(clayerID, "");
                                    }
                                }
                            }

                            // The first cell must be the name cell built by CreateTextEdit.
                            TreeViewControlCell nameCell = childRow.Values[0];
                            // The Submit handlers return while IsUpdating is set, so this reset
                            // does not write a name back.
                            nameCell.IsUpdating = true;
                            UpdateCellValue(nameCell, defaultName);
                            nameCell.IsUpdating = false;
                        }
                    }
                }
            }

            return drillCounter;
        }

        /// <summary>
        /// Sets the cell's BindValue, which both controls in the panel follow, and replaces the
        /// editor's fallback Tag so a later rejected edit reverts to the new name. The Tag is
        /// replaced only when it already holds a non-empty string.
        /// </summary>
        private static void UpdateCellValue(TreeViewControlCell nameCell, string layerName)
        {
            nameCell.BindValue = layerName;

            if (nameCell.Value is ColumnGridCellPanel panel)
            {
                foreach (object child in panel.Children.OfType<FileEditor>())
                {
                    if (!string.IsNullOrEmpty(((FileEditor)child).Tag?.ToString()))
                    {
                        ((FileEditor)child).Tag = layerName;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same state, or the by-use state, to the children of every top-level category
        /// at the given column; each row must be a category row.
        /// </summary>
        public static void ManageLayers(IGerberSettingsRepository repository, ObservableItemsCollection<TreeViewControlRow> rows, bool state, bool setStateBasedOnUsed, int columnIndex)
        {
            foreach (TreeViewControlCategory category in rows)
            {
                UpdateCategoryChildren(repository, rows, category.Category, state, setStateBasedOnUsed, columnIndex);
            }
        }

        /// <summary>
        /// Reads the row's first cell as a category name, so only category rows work here; a null
        /// row gives lgtOtherLayers.
        /// </summary>
        public static TLayerGroupType GetGroupTypeByRow(TreeViewControlRow row)
        {
            if (row == null)
            {
                return TLayerGroupType.lgtOtherLayers;
            }

            // A category row holds its display name in the first cell.
            var categoryName = (string)row.Values[0].Value;
            return GetLayerGroupByCategory(categoryName);
        }

        /// <summary>
        /// Computes one unique output file name per repository layer. Each starts as the template
        /// name; with checkRepository, a stored name is preferred after its extension or numbering
        /// suffix is synced to the template. Layers are added in repository order, so an earlier
        /// layer keeps a name and a later one with the same name gets an alternative.
        /// </summary>
        private static Dictionary<TV7_Layer, string> GetDefaultUniqueLayerNames(IGerberSettingsRepository repository, bool checkRepository)
        {
            Dictionary<TV7_Layer, string> layerNames = new Dictionary<TV7_Layer, string>(); // Unique names
            RT_PCB.IPCB_Board board = repository.GetBoard();
            var additionalColumns = repository.GetAdditionalColumns();
            // Must run before the layer count and items are read below.
            repository.PrepareLayerNames();

            for (int i = 0; i < repository.GetLayerNamesCount(); i++)
            {
                var layerID = repository.GetLayerNamesLayerForItem(i);
                var layerObject = new V7_Layer(layerID);
                // Template name with no counter, used as the default and as the sync reference.
                string name = LayersHelper.GetTargetFileName(
                    board,
                    repository.GetOutputFileNameTemplate(),
                    additionalColumns,
                    layerObject,
                    repository.GetOutputFormat(),
                    -1,
                    RT_GerberOutputs.TGerberFileKind.gk_OTHER);

                string layerName = null;

                if (checkRepository)
                {
                    layerName = repository.GetLayerName(layerID);
                    if (!string.IsNullOrWhiteSpace(layerName))
                    {
                        // Keeps the user's name but follows template changes to its extension or
                        // suffix.
                        layerName = GetUpdatedLayerFileName(repository, layerName, name);
                    }
                }

                // A blank stored name, or no repository lookup, falls back to the template name.
                if (string.IsNullOrWhiteSpace(layerName))
                {
                    layerName = name;
                }

                AddUniqueLayerName(repository, board, layerID, layerName, layerNames);
            }

            return layerNames;
        }

        /// <summary>
        /// Brings a stored name in line with a changed template while keeping the user's part. A
        /// case-insensitive match returns the stored name unchanged. With ASCII output only the
        /// extension is swapped: "custom.a" with template "t.b" gives "custom.b". Otherwise a
        /// trailing signal or plane suffix with a number and ".gbr" is replaced by the template's
        /// suffix.
        /// </summary>
        private static string GetUpdatedLayerFileName(IGerberSettingsRepository repository, string layerName, string newLayerName)
        {
            if (string.Equals(layerName, newLayerName, StringComparison.InvariantCultureIgnoreCase))
            {
                return layerName;
            }

            // ASCII output changes only the extension.
            if (repository.GetOutputFormat() == RT_GerberOutputs.TOutputFormat.ofkASCII)
            {
                var oldExtension = Path.GetExtension(layerName);
                var newExtension = Path.GetExtension(newLayerName);

                // if the file extension has been changed, load the new extension
                if (!string.Equals(oldExtension, newExtension, StringComparison.InvariantCultureIgnoreCase))
                {
                    layerName = Path.ChangeExtension(layerName, newExtension);
                }
            }
            else
            {
                // in this case
                // [LayerName]_Plane/Signal_[SignalOrPlaneNumber].gbr
                // can be suffixed with numbers to make file names unique

                // [LayerName]_Plane/Signal_[SignalOrPlaneNumber][+_N].gbr
                // [LayerName]_Plane/Signal_[SignalOrPlaneNumber].gbr

                // load numbering suffix if changed, leave [LayerName] part unchanged
                var regex = new Regex("^(.*)(_" + Resource.FabricationDialog_Signal + "_\\d+\\.gbr|_" + Resource.FabricationDialog_Plane + "_\\d+\\.gbr)", RegexOptions.IgnoreCase);
                // Group 1 is everything before the last signal or plane suffix, group 2 is that
                // suffix; matching ignores case.
                if (regex.IsMatch(layerName))
                {
                    var nameWithoutExtension = regex.Replace(layerName, @"$1");
                    var extension = regex.Replace(layerName, @"$2");

                    // check if we have a new plane / signal numbering suffix
                    if (regex.IsMatch(newLayerName))
                    {
                        // With S the signal resource text, stored "custom_S_2.gbr" and template
                        // "t_S_3.gbr" give "custom_S_3.gbr".
                        var newExtension = regex.Replace(newLayerName, @"$2");

                        if (!string.Equals(extension, newExtension, StringComparison.InvariantCultureIgnoreCase))
                        {
                            layerName = nameWithoutExtension + newExtension;
                        }
                    }
                }
            }

            // A name matching neither pattern is returned unchanged.
            return layerName;
        }

        /// <summary>
        /// Adds layerName for the layer, or tries alternatives while another layer already holds
        /// it. Candidates alternate between the plain template name and a numbered one: with i
        /// starting at 0 the tries are template, number 2, template, number 5, template, number 8,
        /// and so on. Once i reaches 10000 the layer is left out of the map.
        /// </summary>
        private static void AddUniqueLayerName(IGerberSettingsRepository repository, RT_PCB.IPCB_Board board, TV7_Layer clayerID, string layerName, Dictionary<TV7_Layer, string> layerNames)
        {
            int i = 0;
            string uniqueName = layerName;
            V7_Layer validatedLayer = new V7_Layer(clayerID);
            bool? outputFileNameExistsCheck = true;
            // Uniqueness is checked against names already assigned, compared case-sensitively.
            while (layerNames.ContainsValue(uniqueName) && i < 10000)
            {
                i++;
                uniqueName = LayersHelper.GetTargetFileName(
                    board,
                    repository.GetOutputFileNameTemplate(),
                    repository.GetAdditionalColumns(),
                    validatedLayer,
                    repository.GetOutputFormat(),
                    outputFileNameExistsCheck.GetValueOrDefault() ? -1 : i,
                    RT_GerberOutputs.TGerberFileKind.gk_OTHER);

                // The flag toggles after every try, so every other candidate is the plain template
                // name.
                if (outputFileNameExistsCheck.GetValueOrDefault())
                {
                    outputFileNameExistsCheck = false;
                }
                else
                {
                    outputFileNameExistsCheck = true;
                    // The extra increment makes the numbered candidates step by 3: 2, 5, 8.
                    i++;
                }
            }

            // A layer that exhausted the attempts gets no entry, so later lookups for it find no
            // default.
            if (i < 10000)
            {
                layerNames.Add(clayerID, uniqueName);
            }
        }
        #endregion
    }
}
