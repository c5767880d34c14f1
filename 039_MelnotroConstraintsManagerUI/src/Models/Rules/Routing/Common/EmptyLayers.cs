/*
 * Stands in as a layer row that has no backing layer data. It holds a fixed order and name and its
 * own selection flag, and its LayerId and LayerColor stay 0. CheckIsSelected does nothing, and
 * DeselectLayer only clears the flag without touching any rule scope.
 */
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.UI.Models.Rules.CommonPart;
using Melnotro.Controls.Wpf;
using Melnotro.Infrastructure.Commands.Messages;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.Routing.Common;

internal class EmptyLayers : NotifyPropertyChangedBase, ILayers
{
	private readonly IEditingService editingService;

	public int Order { get; }

	public uint LayerId { get; }

	public string LayerName { get; }

	public uint LayerColor { get; }

	private bool isSelected;

	public bool IsSelected
	{
		get => isSelected;
		set => Set(ref isSelected, value);
	}

	public bool IsAnyRowsSelected { get; set; }

	public EmptyLayers(int order, string layerName, IEditingService editingService)
	{
		Order = order;
		LayerName = layerName;
		this.editingService = editingService;
		// Unlike the other layer rows, this listener is registered without a source object.
		editingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, NotifyPropertyChanged);
	}

	private void NotifyPropertyChanged(IObjectPropertiesChangeMessage message)
	{
		foreach (string changedProperty in ObjectPropertiesChangeMessageHelper.GetChangedProperties(message))
		{
			RaisePropertyChanged(changedProperty);
		}
	}

	public void CheckIsSelected()
	{
	}

	public void DeselectLayer()
	{
		if (IsSelected)
		{
			IsSelected = false;
		}
	}
}
