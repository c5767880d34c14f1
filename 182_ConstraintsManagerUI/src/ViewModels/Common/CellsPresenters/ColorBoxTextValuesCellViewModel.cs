/*
 * Presents a grid text cell made of two blocks: a rectangle in a color fixed at construction,
 * followed by the cell's own text. While the cell is read-only it hides its value, and all other
 * text behavior comes from the base text cell.
 */
using System.Linq.Expressions;
using System.Windows.Media;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Physical;
using ConstraintsManager.UI.ViewModels.Physical.CellsPresenters;
using FastWpfGrid;
using System;
using System.Collections.Generic;

namespace ConstraintsManager.UI.ViewModels.Common.CellsPresenters
{
	internal class ColorBoxTextValuesCellViewModel<TSource>
		: GridTextCellSourceViewModel<TSource, string>
		where TSource : ViewModelBase
	{
		private readonly RectangleBlockViewModel rectangleBlock;
		/// <summary>
		/// Order matters: index 0 is the rectangle and index 1 is this cell acting as its own text
		/// block, so BlockCount is 2 and any other index makes the list indexer throw.
		/// </summary>
		private readonly List<IFastGridCellBlock> blocks = new List<IFastGridCellBlock>();
		
		public ColorBoxTextValuesCellViewModel(Expression expression, TSource sourceObject, Color rectColor,
			IGridCellValueConverter converter = null, Expression<Func<TSource, bool>> isReadonlyCondition = null, bool isHighlighted = false)
			: base(expression, sourceObject, converter, isReadonlyCondition, isHighlighted)
		{
			this.rectangleBlock = new RectangleBlockViewModel(rectColor);
			
			this.blocks.Add(this.rectangleBlock);
			this.blocks.Add(this);
		}

		public override int BlockCount
		{
			get { return this.blocks.Count; }
		}
		
		public override IFastGridCellBlock GetBlock(int blockIndex)
		{
			return this.blocks[blockIndex];
		}

		public override object GetValue()
		{
			// Read-only gives null; otherwise a null base value becomes an empty string, so the
			// editor never receives null.
			return IsReadOnly ? null : (base.GetValue() ?? string.Empty);
		}
	}
}
