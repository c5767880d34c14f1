/*
 * Holds the editable property view models of one primitive kind under a caption and an icon, and
 * shows them grouped by each property's Group. It reports itself modified when any child is, and
 * passes BeginEdit, EndEdit and CancelEdit on to every child; each child must implement
 * IEditableObject or the cast in the loop throws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Data;
using System.Windows.Threading;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults;
using Melnotro.Designer.SystemDesign.UI.ViewModels.PrimitiveDefaults.GenericProperties;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SystemDesign.UI.ViewModels.PrimitiveDefaults
{
	public class PrimitiveDefaultsViewModel : BaseItemsViewModel<ViewModelBase>, IEditableObject
	{
		public string PrimitiveCaption { get; }

		public Uri PrimitiveImageSource { get; }

		public override bool IsModified => Items.Any(viewModel => viewModel.IsModified);

		public PrimitiveDefaultsViewModel(string caption,
			string imageSource,
			IEnumerable<ViewModelBase> propertiesViewModels)
		{
			PrimitiveCaption = caption;
			// The relative image path is combined with the application base directory to build an
			// absolute URI, for example "./System/Buttons/Fill_x2.png" under that folder.
			PrimitiveImageSource = new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, imageSource),
				UriKind.Absolute);

			Items.AddRange(propertiesViewModels);
			ItemsView.Refresh();
		}

		private bool isSelected;

		public bool IsSelected
		{
			get => isSelected;
			set
			{
				isSelected = value;
				OnPropertyChanged(nameof(IsSelected));
			}
		}

		protected override ICollectionView GetDefaultView()
		{
			var view = base.GetDefaultView();
			// Grouping by Group splits the list into headed sections such as Designator and
			// Visualization.
			view.GroupDescriptions.Add(new PropertyGroupDescription(nameof(ViewModelBase.Group)));
			return view;
		}

		public void BeginEdit()
		{
			foreach (IEditableObject viewModel in Items)
			{
				viewModel.BeginEdit();
			}
		}

		public void EndEdit()
		{
			foreach (IEditableObject viewModel in Items)
			{
				viewModel.EndEdit();
			}
		}

		public void CancelEdit()
		{
			foreach (IEditableObject viewModel in Items)
			{
				viewModel.CancelEdit();
			}
		}
	}
}
