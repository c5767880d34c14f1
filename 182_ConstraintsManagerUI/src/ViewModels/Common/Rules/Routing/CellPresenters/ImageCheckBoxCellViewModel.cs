/*
 * Shows a boolean source as a grid cell made of one check-box icon block and no text. The block
 * list is filled once in the constructor and then read through BlockCount and GetBlock.
 */
namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing.CellPresenters
{
    using System;
    using System.Collections.Generic;
    using ConstraintsManager.UI.ViewModels.Common.GridSource;

    using FastWpfGrid;

    internal class ImageCheckBoxCellViewModel : GridCellSourceViewModel
    {

        private readonly List<IFastGridCellBlock> blocks = new List<IFastGridCellBlock>();

        public ImageCheckBoxCellViewModel(
                IBooleanSource sourceObject) : base(sourceObject)
        {
            // The base constructor receives the source first. If the stored SourceObject is not an
            // IBooleanSource, construction stops here, before any block is built.
            if (!(this.SourceObject is IBooleanSource))
            {
                throw new InvalidOperationException("SourceObject type in not IBooleanSource");
            }
            this.Initialize();
        }

        public override bool IsMouseCapturing => true;

        private void Initialize()
        {
            this.blocks.Add(new CheckBoxIconBlockViewModel((IBooleanSource)this.SourceObject));
        }

        public override string TextData => null;

        public override int BlockCount => this.blocks.Count;

        public override IFastGridCellBlock GetBlock(int blockIndex)
        {
            return this.blocks[blockIndex];
        }
    }
}
