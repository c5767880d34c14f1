/*
 * Exposes an ApertureInfo through IApertureInfo. Each GetState_ or SetState_ member forwards
 * straight to the inherited getter or setter of the same property, so no separate state is kept
 * and every interface read or write acts on the base object.
 */
using RT_PCB;
using RT_GerberOutputs;
using Melnotro.PCB.Dialogs.FabricationDialog.ViewModels;

namespace Melnotro.Common.Dialogs.FabricationDialog.Repositories
{
	/// <summary>
	/// Inheriting from ApertureInfo lets an instance go wherever the base type is expected while
	/// also meeting IApertureInfo.
	/// </summary>
	public class ApertureInfoSettings : ApertureInfo, IApertureInfo
	{
		// Use this constructor when copying the settings to a new settings object
		public ApertureInfoSettings(ApertureInfo argValue)
			: base(argValue) { }
		#region IApertureInfo Members
		/// <summary>
		/// Members are implemented explicitly, so they can be called only through an IApertureInfo
		/// reference, not on an ApertureInfoSettings variable.
		/// </summary>
		int IApertureInfo.GetState_DCode()
		{
			return GetDCode();
		}
		void IApertureInfo.SetState_DCode(int argValue)
		{
			SetDCode(argValue);
		}
		TApertureShape IApertureInfo.GetState_Shape()
		{
			return GetShape();
		}
		void IApertureInfo.SetState_Shape(TApertureShape argValue)
		{
			SetShape(argValue);
		}
		int IApertureInfo.GetState_XSize()
		{
			return GetXSize();
		}
		void IApertureInfo.SetState_XSize(int argValue)
		{
			SetXSize(argValue);
		}
		int IApertureInfo.GetState_YSize()
		{
			return GetYSize();
		}
		void IApertureInfo.SetState_YSize(int argValue)
		{
			SetYSize(argValue);
		}
		int IApertureInfo.GetState_HoleSize()
		{
			return GetHoleSize();
		}
		void IApertureInfo.SetState_HoleSize(int argValue)
		{
			SetHoleSize(argValue);
		}
		int IApertureInfo.GetState_XOffSet()
		{
			return GetXOffSet();
		}
		void IApertureInfo.SetState_XOffSet(int argValue)
		{
			SetXOffSet(argValue);
		}
		int IApertureInfo.GetState_YOffSet()
		{
			return GetYOffSet();
		}
		void IApertureInfo.SetState_YOffSet(int argValue)
		{
			SetYOffSet(argValue);
		}
		/// <summary>
		/// Angle is the one value passed as double; the D-code, sizes and offsets pass as int.
		/// </summary>
		double IApertureInfo.GetState_Angle()
		{
			return GetAngle();
		}
		void IApertureInfo.SetState_Angle(double argValue)
		{
			SetAngle(argValue);
		}
		TExtendedHoleType IApertureInfo.GetState_HoleType()
		{
			return GetHoleType();
		}
		void IApertureInfo.SetState_HoleType(TExtendedHoleType argValue)
		{
			SetHoleType(argValue);
		}
		TApertureUsage IApertureInfo.GetState_Usage()
		{
			return GetUsage();
		}
		void IApertureInfo.SetState_Usage(TApertureUsage argValue)
		{
			SetUsage(argValue);
		}
		#endregion
	}
}
