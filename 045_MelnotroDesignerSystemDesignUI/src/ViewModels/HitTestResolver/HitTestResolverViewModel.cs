/*
 * Lets the user choose one of several hit-tested items in a popup: Initialize loads the
 * candidates, and selecting an item applies it at once, storing its SourceObject as the value
 * GetResult returns. The canApplyChanges flag keeps the reset done during Initialize from applying
 * anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Melnotro.Designer.SystemDesign.UI.Context;
using Melnotro.Designer.SystemDesign.UI.Models.HitTestResolver;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels.HitTestResolver
{
	[ViewModel(PopupType.HitTestPopup)]
	public class HitTestResolverViewModel : DialogItemsViewModel<HitTestedItem>
	{
		private bool canApplyChanges;
		private object result;
		public override void Initialize(object parameters)
		{
			// The flag stays false while the list is rebuilt, so a selection change during that
			// reset is not applied.
			canApplyChanges = false;
			Items.Clear();
			result = null;
			if (parameters is IEnumerable<HitTestedItem> resultItems)
			{
				Items.AddRange(resultItems);
			}
			ItemsView.Refresh();
			CurrentItem = null;
			canApplyChanges = true;
		}

		protected override void ApplyChanges(object args)
		{
			result = CurrentItem.SourceObject;
			base.ApplyChanges(args);
		}

		public override object GetResult()
		{
			return result;
		}

		public override HitTestedItem CurrentItem
		{
			get => base.CurrentItem;
			set
			{
				base.CurrentItem = value;
				if (canApplyChanges && CurrentItem != null)
				{
					ApplyChanges(CurrentItem);
				}
			}
		}

		public override Type ExpectedType => typeof(IEnumerable<HitTestedItem>);
	}
}
