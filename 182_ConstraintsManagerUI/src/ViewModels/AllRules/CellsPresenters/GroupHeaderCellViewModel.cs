/*
 * Header cell for a grid group. It shows an expander icon block followed by the title, which is
 * supplied by the cell itself. The icon block wraps the same expandable item passed to the
 * constructor. When the icon reports a change in its expanded state, the cell raises
 * IsExpandedStateChanged with itself as the sender, so listeners can refresh the rows under the
 * group.
 */
using System;
using FastWpfGrid;
using Melnotro.Controls.Wpf.Helpers;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using System.Collections.Generic;

using IExpandableItem = ConstraintsManager.UI.ViewModels.Common.GridSource.IExpandableItem;

namespace ConstraintsManager.UI.ViewModels.AllRules.CellsPresenters
{
    internal class GroupHeaderCellViewModel : BaseGridCellViewModel
    {
        private readonly string title;
        public IExpandableItem Expandable { get; }
        public event EventHandler IsExpandedStateChanged;

        private readonly List<IFastGridCellBlock> blocks = [];

        public GroupHeaderCellViewModel ( string title, IExpandableItem expandable )
        {
            this.title = title;
            Expandable = expandable;

            var block = new ExpanderIconBlockViewModel ( expandable );
            // Re-raises the icon's change from this cell, so subscribers do not have to know about
            // the block.
            block.IsExpandedChanged += ( s, a ) => OnIsVisibilityChanged ( );
            blocks.Add ( block );
            blocks.Add ( this );
        }

        public override string TextData => title;
        /// <summary>
        /// The brush is looked up on every read; if no brush is found, the colour is null.
        /// </summary>
        public override System.Windows.Media.Color? BackgroundColor => ResourceHelper.GetSolidBrushByKey ( "ContainerBackgroundBrush" )?.Color;
        public override int BlockCount => blocks.Count;
        /// <summary>
        /// Index 0 is the expander and index 1 is the title; any other index throws.
        /// </summary>
        public override IFastGridCellBlock GetBlock ( int blockIndex ) => blocks [ blockIndex ];

        public override bool IsMouseCapturing => true;

        protected virtual void OnIsVisibilityChanged ( ) => IsExpandedStateChanged?.Invoke ( this, EventArgs.Empty );
    }
}
