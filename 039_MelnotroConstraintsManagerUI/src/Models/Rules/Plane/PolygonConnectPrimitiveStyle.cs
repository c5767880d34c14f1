/*
 * Edits one connection style entry of a polygon connect style (air gap, conductor width, connect
 * style, conductor count, rotation) and keeps the parent PolygonConnectStyle's summary properties
 * in step. Each setter skips unchanged values and writes through the lazily fetched editor. The
 * row does not raise its own change events on a write. Instead, the document listener added in the
 * constructor receives the change message and re-raises each changed property here.
 * RaisePropertyChanged then raises the dependent flags here and on the parent. Dispose removes
 * that listener.
 */
using System;
using System.ComponentModel;
using Melnotro.ConstraintsManager.Abstractions;
using Melnotro.ConstraintsManager.Editing;
using Melnotro.ConstraintsManager.Implementation.Rules;
using Melnotro.ConstraintsManager.Infrastructure.Models;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Messages;

namespace Melnotro.ConstraintsManager.UI.Models.Rules.Plane;

public class PolygonConnectPrimitiveStyle : EntityModel, IDisposable
{
	private readonly IEditingService editingService;

	private readonly PolygonConnectStyleByTypeData source;

	private readonly PolygonConnectStyle parent;

	private IEditor editor;

	public string Title => source.Name;

	/// <summary>
	/// The editor is fetched from the editing service on first use and cached for later writes.
	/// </summary>
	private IEditor Editor => editor ?? (editor = editingService.GetEditor<PolygonConnectStyleByTypeData>());

	public LengthValue AirGap
	{
		get
		{
			return source.AirGap;
		}
		set
		{
			// The equality check stops a no-op edit and the change message it would cause.
			if (AirGap != value)
			{
				SetSourceProperty(value, (PolygonConnectStyleByTypeData obj) => obj.AirGap);
			}
		}
	}

	public LengthValue ConductorWidth
	{
		get
		{
			return source.ConductorWidth;
		}
		set
		{
			if (ConductorWidth != value)
			{
				SetSourceProperty(value, (PolygonConnectStyleByTypeData obj) => obj.ConductorWidth);
			}
		}
	}

	public PlaneConnectStyle ConnectStyle
	{
		get
		{
			return source.ConnectStyle;
		}
		set
		{
			if (ConnectStyle != value)
			{
				SetSourceProperty(value, (PolygonConnectStyleByTypeData obj) => obj.ConnectStyle);
			}
		}
	}

	public ConductorsCountType ConductorsCount
	{
		get
		{
			return source.ConductorsCount;
		}
		set
		{
			if (ConductorsCount == value)
			{
				return;
			}
			// Setting the count and adjusting the rotation are done in one transaction so they are
			// recorded as a single change.
			editingService.DoInTransaction(delegate
			{
				SetSourceProperty(value, (PolygonConnectStyleByTypeData obj) => obj.ConductorsCount);
				if (value == ConductorsCountType.Four)
				{
					// When switching to four conductors, the parent chooses an allowed rotation
					// for that count from the current one. The new value is then assigned through
					// the Rotation setter.
					Rotation = parent.GetAvailableRotation(ConductorsCount, Rotation);
				}
			});
		}
	}

	public PlaneRotation Rotation
	{
		get
		{
			return source.Rotation;
		}
		set
		{
			if (Rotation != value)
			{
				SetSourceProperty(value, (PolygonConnectStyleByTypeData obj) => obj.Rotation);
			}
		}
	}

	public bool IsSMDPad => source.Type == PolygonConnectPrimitiveType.SMDPad;

	public bool IsReliefConnect => ConnectStyle == PlaneConnectStyle.ReliefConnect;

	public bool IsDirectConnect => ConnectStyle == PlaneConnectStyle.DirectConnect;

	public bool IsNoConnect => ConnectStyle == PlaneConnectStyle.NoConnect;

	public bool IsNoConnectOrRelief
	{
		get
		{
			if (!IsNoConnect)
			{
				return IsReliefConnect;
			}
			return true;
		}
	}

	public bool IsFourConductorsCount
	{
		get
		{
			return ConductorsCount == ConductorsCountType.Four;
		}
		set
		{
			// True maps to four conductors and false to two, so this flag never selects any other
			// count.
			ConductorsCount = ((!value) ? ConductorsCountType.Two : ConductorsCountType.Four);
		}
	}

	public PolygonConnectPrimitiveStyle(PolygonConnectStyle parent, PolygonConnectStyleByTypeData source, IEditingService editingService)
	{
		this.editingService = editingService;
		this.source = source;
		this.parent = parent;
		// The listener stays registered until Dispose is called.
		SubscribeOnSourceChangeEvents();
	}

	public void Dispose()
	{
		UnsubscribeFromSourceChangeEvents();
	}

	private void SubscribeOnSourceChangeEvents()
	{
		editingService.DocumentContext.AddListener<IObjectPropertiesChangeMessage>(this, source, SourceChangeHandler);
	}

	private void UnsubscribeFromSourceChangeEvents()
	{
		editingService.DocumentContext.RemoveListener<IObjectPropertiesChangeMessage>(this, source, SourceChangeHandler);
	}

	private void SourceChangeHandler(IObjectPropertiesChangeMessage message)
	{
		foreach (string changedProperty in ObjectPropertiesChangeMessageHelper.GetChangedProperties(message))
		{
			RaisePropertyChanged(changedProperty);
		}
	}

	/// <summary>
	/// Every changed property is raised here first. AirGap and ConductorWidth then refresh the
	/// parent's value, From and To properties. ConnectStyle refreshes the four Is flags here, two
	/// parent properties and the parent's child display values. ConductorsCount refreshes
	/// IsFourConductorsCount and the parent's Conductors and IsConductorsRange. Rotation refreshes
	/// the parent's Rotation.
	/// </summary>
	private void RaisePropertyChanged(string propertyName)
	{
		OnPropertyChanged(propertyName);
		if (!(propertyName == "AirGap"))
		{
			if (!(propertyName == "ConductorWidth"))
			{
				if (!(propertyName == "ConnectStyle"))
				{
					if (propertyName == "ConductorsCount")
					{
						OnPropertyChanged("IsFourConductorsCount");
						parent.RaisePropertyChanged("Conductors");
						parent.RaisePropertyChanged("IsConductorsRange");
					}
					else if (propertyName == "Rotation")
					{
						parent.RaisePropertyChanged("Rotation");
					}
				}
				else
				{
					OnPropertyChanged("IsReliefConnect");
					OnPropertyChanged("IsNoConnectOrRelief");
					OnPropertyChanged("IsNoConnect");
					OnPropertyChanged("IsDirectConnect");
					parent.RaisePropertyChanged("ConnectStyle");
					parent.RaisePropertyChanged("IsConnectStyleRange");
					parent.ResetDisplayChildValues();
				}
				return;
			}
			parent.RaisePropertyChanged("ConductorWidth");
			parent.RaisePropertyChanged("ConductorWidthFrom");
			parent.RaisePropertyChanged("ConductorWidthTo");
		}
		else
		{
			parent.RaisePropertyChanged("AirGap");
			parent.RaisePropertyChanged("AirGapFrom");
			parent.RaisePropertyChanged("AirGapTo");
		}
	}

	/// <summary>
	/// Writes go through the editor with the property expression, not by assigning to source
	/// directly.
	/// </summary>
	private void SetSourceProperty<TProperty>(TProperty value, System.Linq.Expressions.Expression<Func<PolygonConnectStyleByTypeData, TProperty>> expression)
	{
		Editor.SetProperty(source, value, expression);
	}
}
