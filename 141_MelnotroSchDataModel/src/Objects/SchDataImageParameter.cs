/*
 * A parameter that stays flagged as an image parameter, set at construction and set again after
 * the base defaults. It holds the view settings for a physical model picture: view type, name and
 * side, zoom, rotation, size, aspect flag, main-model flag, model file id, model hash and
 * associated part id. CopyFieldsTo copies all of these onto another image parameter. GetModel
 * finds the first component or physical component beneath this parameter.
 */
using System;
using System.Linq;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Properties;
using Melnotro.Sch.Interfaces.Objects;
using EDP;
using rt_basic;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Objects;

public class SchDataImageParameter : SchDataParameter, ISchDataImageParameter
{
	public TPhysicalModelViewType ViewType { set; get; }

	public string ViewName { get; set; } = Strings.PhysicalViewText;

	public TPhysicalModelViewSide ViewSide { set; get; } = TPhysicalModelViewSide.TPMVS_Auto;

	public double Zoom { set; get; } = 1.0;

	public TRotationBy90 Rotation { set; get; }

	/// <summary>
	/// Both sides default to 50 mm, converted to the internal coordinate units.
	/// </summary>
	public int Width { set; get; } = EDP.Utils.MMsToCoord(50.0);

	public int Height { set; get; } = EDP.Utils.MMsToCoord(50.0);

	public bool KeepAspectRatio { set; get; }

	public bool IsMainModel { set; get; }

	public Guid ModelFileId { set; get; } = Guid.Empty;

	public string McadModelHash { set; get; } = string.Empty;

	/// <summary>
	/// Has no initializer, so it is null until it is set.
	/// </summary>
	public string AssociatedPartUniqueId { get; set; }

	public SchDataImageParameter(ISch_BasicContainer owner, TObjectId objectId)
		: base(owner, objectId)
	{
		SetIsImageParameter(true);
	}

	public override void SetDefault(TUnitSystem argUnit)
	{
		base.SetDefault(argUnit);
		// Set again after the base defaults, so the flag holds whatever the base SetDefault
		// resets.
		SetIsImageParameter(true);
	}

	public override void CopyFieldsTo(ISchDataObject argDataObject)
	{
		base.CopyFieldsTo(argDataObject);
		// When the target is not an image parameter, only the base fields are copied.
		if (!(argDataObject is ISchDataImageParameter schDataImageParameter))
		{
			return;
		}
		schDataImageParameter.ViewType = ViewType;
		schDataImageParameter.ViewName = ViewName;
		schDataImageParameter.ViewSide = ViewSide;
		schDataImageParameter.Rotation = Rotation;
		schDataImageParameter.Zoom = Zoom;
		schDataImageParameter.Width = Width;
		schDataImageParameter.Height = Height;
		schDataImageParameter.KeepAspectRatio = KeepAspectRatio;
		schDataImageParameter.IsMainModel = IsMainModel;
		schDataImageParameter.AssociatedPartUniqueId = AssociatedPartUniqueId;
		schDataImageParameter.ModelFileId = ModelFileId;
		schDataImageParameter.McadModelHash = McadModelHash;
	}

	public ISchDataGraphicalObject GetModel()
	{
		// Unlike the other iterators in this code, the depth is not set here. The search is
		// filtered only by the schematic-component and physical-component ids, and it returns null
		// when nothing matches.
		SchDataIterator schDataIterator = new SchDataIterator(this);
		schDataIterator.AddObjectIdFilter(new TObjectSet(new TObjectId[] { TObjectId.eSchComponent, TObjectId.ePhysicalComponent }));
		return schDataIterator.GetObjects<ISchDataGraphicalObject>().FirstOrDefault();
	}

	/// <summary>
	/// These method forms read and write the IsMainModel property, so the two views always agree.
	/// </summary>
	public bool GetIsMainModel()
	{
		return IsMainModel;
	}

	public void SetIsMainModel(bool isMainModel)
	{
		IsMainModel = isMainModel;
	}
}
