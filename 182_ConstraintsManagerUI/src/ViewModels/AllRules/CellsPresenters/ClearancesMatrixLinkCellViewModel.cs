/*
 * Grid cell that shows a label from resources together with a link icon block. The blocks are kept
 * in a list in fixed order: first the cell itself, which supplies the text, then the icon, which
 * sends a message through the messenger it was given.
 */
using FastWpfGrid;
using Infrastructure.Messaging.Interfaces;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using System.Collections.Generic;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.AllRules.CellsPresenters
{
    internal class ClearancesMatrixLinkCellViewModel : BaseGridCellViewModel
    {
        private readonly List<IFastGridCellBlock> blocks = [ ];

        public ClearancesMatrixLinkCellViewModel ( IMessenger messenger )
        {
            blocks.Add ( this );
            blocks.Add ( new GoToClearancesMatrixIconBlockViewModel ( messenger ) );
        }

        public override string TextData => Resources.ViewModel_AllRules_ClearancesMatrix;
        public override int BlockCount => blocks.Count;
        /// <summary>
        /// Only indexes 0 and 1 exist; any other index makes the list indexer throw.
        /// </summary>
        public override IFastGridCellBlock GetBlock ( int blockIndex ) => blocks [ blockIndex ];
        public override bool IsMouseCapturing => true;
    }
}
