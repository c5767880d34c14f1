/*
 * Holds the state of a no-ERC directive: the connection pairs and error kinds it suppresses,
 * whether it is active or suppresses everything, and its orientation and symbol. Each field has a
 * plain get/set pair. SetDefault fills the fields with initial values and the directive color.
 * CopyFieldsTo transfers them onto another object after the base class has copied its own fields.
 */
using Melnotro.Sch.DataModel.Objects.Types;
using Melnotro.Sch.DataModel.Preferences;
using Melnotro.Sch.Interfaces.Objects;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Objects
{
	public class SchDataNoERC : SchDataGraphicalObject, ISchDataNoERC, ISchDataGraphicalObject, ISchDataContainer, RT_SchDataModel.ISchDataObject
	{
		/// <summary>
		/// Created once in the constructor and not replaced anywhere here.
		/// GetConnectionPairsToSuppress therefore hands out the same array each time, and
		/// CopyFieldsTo fills the target's array in place.
		/// </summary>
		private RT_SchDataModel.ISchDataConnectionPairArray connectionPairsToSuppress;

		private RT_Workspace.TErrorKindSet errorKindSetToSuppress;

		private bool isActive;

		private TRotationBy90 orientation;

		private bool suppressAll;

		private TNoERCSymbol symbol;

		public SchDataNoERC(ISch_BasicContainer owner, TObjectId objectId)
			: base(owner, objectId)
		{
			connectionPairsToSuppress = new SchDataConnectionPairArray();
		}

		public RT_SchDataModel.ISchDataConnectionPairArray GetConnectionPairsToSuppress()
		{
			return connectionPairsToSuppress;
		}

		public TErrorKindSet GetErrorKindSetToSuppress()
		{
			return errorKindSetToSuppress;
		}

		public bool GetIsActive()
		{
			return isActive;
		}

		public TRotationBy90 GetOrientation()
		{
			return orientation;
		}

		public bool GetSuppressAll()
		{
			return suppressAll;
		}

		public TNoERCSymbol GetSymbol()
		{
			return symbol;
		}

		public void SetErrorKindSetToSuppress(ref TErrorKindSet argValue)
		{
			errorKindSetToSuppress = argValue;
		}

		public void SetIsActive(bool argValue)
		{
			isActive = argValue;
		}

		public void SetOrientation(TRotationBy90 argValue)
		{
			orientation = argValue;
		}

		public void SetSuppressAll(bool argValue)
		{
			suppressAll = argValue;
		}

		public void SetSymbol(TNoERCSymbol argValue)
		{
			symbol = argValue;
		}

		/// <summary>
		/// Only targets that implement ISchDataNoERC receive these fields. Any other target gets
		/// just what the base class copies.
		/// </summary>
		public override void CopyFieldsTo(RT_SchDataModel.ISchDataObject argDataObject)
		{
			base.CopyFieldsTo(argDataObject);
			ISchDataNoERC schDataNoERC = argDataObject as ISchDataNoERC;
			if (schDataNoERC != null)
			{
				// Pairs are assigned into the target's own array rather than sharing this one.
				// errorKindSetToSuppress is passed through a local copy.
				schDataNoERC.GetConnectionPairsToSuppress().Assign(connectionPairsToSuppress);
				TErrorKindSet errorKindSet = errorKindSetToSuppress;
				schDataNoERC.SetErrorKindSetToSuppress(ref errorKindSet);
				schDataNoERC.SetIsActive(isActive);
				schDataNoERC.SetOrientation(orientation);
				schDataNoERC.SetSuppressAll(suppressAll);
				schDataNoERC.SetSymbol(symbol);
			}
		}

		/// <summary>
		/// The defaults describe an active directive that suppresses everything. Every connection
		/// pair is set, and the error kinds come from the workspace constant
		/// cErrorKindSetCanSuppress. The symbol is a cross rotated by 90.
		/// </summary>
		public override void SetDefault(TUnitSystem argUnit)
		{
			base.SetDefault(argUnit);
			orientation = TRotationBy90.eRotate90;
			symbol = TNoERCSymbol.eCross;
			isActive = true;
			suppressAll = true;
			connectionPairsToSuppress.SetValueToAll(true);
			errorKindSetToSuppress = new TErrorKindSet(RT_Workspace.Consts.cErrorKindSetCanSuppress);
			SetColor(SchDataColorPreferences.Instance.GetDirective());
		}
	}
}
