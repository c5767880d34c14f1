/*
 * Builds a scope item's grid cell as an ordered list of blocks. The list holds one indent spacer
 * per tree level, an expander or an equal margin, a type icon, this cell's name text, and warning
 * icons for intersections or missing items. When the item tracks schematic directives, a sync
 * marker is kept at the front and refreshed whenever the directives change. Expander toggles are
 * re-raised as IsExpandedStateChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Helpers;
using ConstraintsManager.Contracts;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Physical.CellsPresenters;
using FastWpfGrid;
using UpdateMarkerViewModel = ConstraintsManager.UI.ViewModels.Physical.CellsPresenters.UpdateMarkerViewModel;

namespace ConstraintsManager.UI.ViewModels.Common.GridSource
{
    internal class ScopeGridCellSourceViewModel : GridCellSourceViewModel
    {
        private readonly List<IFastGridCellBlock> blocks = new List<IFastGridCellBlock>();

        /// <summary>
        /// These colors are loaded once by the static constructor and shared by every instance.
        /// </summary>
        private static readonly Color missingFontColor;
        private static readonly Color invalidFontColor;

        private readonly int level;
        private const int ExpanderDelta = 14;
        private const string ImagesPath = "pack://application:,,,/ConstraintsManager.UI;component/Images";

        private UpdateMarkerViewModel updateMarkerBlock;
        /// <summary>
        /// The marker is created on first use and then reused, so Contains and Remove always find
        /// the same instance.
        /// </summary>
        private UpdateMarkerViewModel UpdateMarkerBlock => updateMarkerBlock ??= new UpdateMarkerViewModel();

        public new IBaseItemViewModel SourceObject => (IBaseItemViewModel)base.SourceObject;

        public override string TextData => SourceObject.Name;
        public override int BlockCount => blocks.Count;

        public override bool IsMouseCapturing => true;

        static ScopeGridCellSourceViewModel()
        {
            missingFontColor = ResourceHelper.GetSolidBrushByKey("SupplyChainOrangeBrush").Color;
            invalidFontColor = ResourceHelper.GetSolidBrushByKey("SupplyChainRedBrush").Color;
        }

        public ScopeGridCellSourceViewModel(IBaseItemViewModel sourceObject) : base(sourceObject)
        {
            // The level is stored before Initialize because the indent loop reads it. Subscribe
            // runs first so that later directive changes refresh the marker.
            level = sourceObject.Level;
            Subscribe(sourceObject);
            Initialize(GetIconName(sourceObject));
        }
        

        private void Subscribe(IBaseItemViewModel sourceObject)
        {
            if (sourceObject is ISchematicDirectivesViewModel schematicDirectives)
            {
                schematicDirectives.SchematicDirectivesChanged += OnSchematicDirectivesChangedMessage;
            }
        }

        private string GetIconName(IBaseItemViewModel sourceObject)
        {
            // Predefined classes of differential pairs or nets get fixed icon names, and every
            // other item uses its scope type name. For example, a predefined net class loads
            // AllXSignals.png.
            if (sourceObject.IsClass && sourceObject.IsPredefined)
            {
                switch (sourceObject.ScopeType)
                {
                    case Contracts.DataModels.Scopes.ScopeType.DifferentialPair:
                        return "AllDiffPairs";
                    case Contracts.DataModels.Scopes.ScopeType.Net:
                        return "AllXSignals";
                }
            }

            return sourceObject.ScopeTypeName;
        }

        /// <summary>
        /// Missing takes precedence over deleted: a missing item always gets the missing color, a
        /// deleted one gets the invalid color, and all others keep the base color.
        /// </summary>
        public override Color? FontColor => !SourceObject.IsMissing ? (!SourceObject.IsDeleted ? base.FontColor : invalidFontColor) : missingFontColor;

        public event EventHandler IsExpandedStateChanged;

        private void Initialize(string scopeTypeName)
        {
            const string blockIndent = "      ";
            // Adds one spacer block per level, so a level-2 item starts with two indent blocks.
            for (int i = 0; i < level; i++)
            {
                blocks.Add(new FastGridBlockImpl {TextData = blockIndent});
            }

            var leftMargin = 0;
            var imageName = scopeTypeName.Equals("Room") &&
                            level == 0 //Workaround - Global handling dependent of VM
                ? "AllRooms"
                : scopeTypeName;

            var icon = new IconBlockViewModel($"{ImagesPath}/{imageName}.png");
            
            if (SourceObject.HasChildren && !SourceObject.ShowOnlyObjectsCustomValues)
            {
                var expander = new ExpanderIconBlockViewModel(SourceObject);
                expander.IsExpandedChanged += OnMouseHandled;
                blocks.Add(expander);
            }
            else
            {
                // Without an expander, the icon, text and warning icons shift right by
                // ExpanderDelta (14) so they line up with rows that have one.
                leftMargin = ExpanderDelta;
            }

            blocks.Add(icon);
            // For a level-1 item with children, the list is now indent, expander, icon, this.
            blocks.Add(this);
            
            if (SourceObject?.HasIntersection ?? false)
            {
                var warningIcon =
                    new IconBlockViewModel($"{ImagesPath}/Warning.png")
                    {
                        Position = FastGridBlockPosition.Right,
                        ToolTip = SourceObject.GetIntersectionTooltip(),
                        CommandParameter = SourceObject.Name,
                        LeftMargin = leftMargin
                    };

                blocks.Add(warningIcon);
            }
            
            // The intersection and missing warnings are independent, so both icons can appear,
            // with the intersection icon first.
            if (SourceObject.IsMissing)
            {
                var warningIcon =
                    new IconBlockViewModel($"{ImagesPath}/WarningRed.png")
                    {
                        Position = FastGridBlockPosition.Right,
                        ToolTip = Resources.ViewModel_ImportExport_MissingItemToolTipText,
                        CommandParameter = SourceObject.Name,
                        LeftMargin = leftMargin
                    };


                blocks.Add(warningIcon);
            }

            // This runs after every other block exists, because the marker is inserted at index 0,
            // ahead of the indentation.
            UpdateMarkerBlockState();
            icon.LeftMargin = leftMargin;
            LeftMargin = leftMargin;
        }

        /// <summary>
        /// Forwards the expander's change with this cell as the sender.
        /// </summary>
        private void OnMouseHandled(object sender, EventArgs e)
        {
            OnIsVisibilityChanged();
        }
        

        /// <summary>
        /// The cell holds no editable value: the shown text comes from TextData, and SetValue
        /// ignores input.
        /// </summary>
        public override object GetValue()
        {
            return null;
        }

        public override void SetValue(object value)
        {
        }


        /// <summary>
        /// Indexes shift by one whenever the sync marker is added or removed.
        /// </summary>
        public override IFastGridCellBlock GetBlock(int blockIndex)
        {
            return blocks[blockIndex];
        }


        protected virtual void OnIsVisibilityChanged() => IsExpandedStateChanged?.Invoke(this, EventArgs.Empty);

        private void OnSchematicDirectivesChangedMessage(object sender, EventArgs e)
        {
            UpdateMarkerBlockState();
        }

        private void UpdateMarkerBlockState()
        {
            if (!(SourceObject is ISchematicDirectivesViewModel schematicDirectives))
            {
                return;
            }

            var isScopeInSyncWithDirective = schematicDirectives.IsScopeInSyncWithDirective();
            // A null result means no sync state applies, so the marker is removed. Otherwise true
            // shows Success and false shows Failure, and the Contains check prevents a second
            // insert.
            if (isScopeInSyncWithDirective != null)
            {
                UpdateMarkerBlock.State = isScopeInSyncWithDirective == true ? UpdateMarkerState.Success : UpdateMarkerState.Failure;
                if (!blocks.Contains(UpdateMarkerBlock))
                {
                    blocks.Insert(0, UpdateMarkerBlock);
                }
            }
            else
            {
                blocks.Remove(UpdateMarkerBlock);
            }
        }
    }
}
