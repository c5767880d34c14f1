/*
 * Lets native code call a managed MatrixRuleEnumProc through the COM-visible IMatrixRuleEnumProc
 * interface. Invoke wraps the incoming rule implementation as a ClearanceGapByLayerConstraint with
 * BaseWrapper.GetManagedWrapper. The row and column names and types pass through unchanged.
 */
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
internal class MatrixRuleEnumProcWrapper : MatrixRuleEnumProc_intf.IMatrixRuleEnumProc
{
	#region Private
	/// <summary>
	/// Set only through Create, which rejects null, so it is non-null once an instance exists.
	/// </summary>
	private readonly MatrixRuleEnumProc callback;
	
	private MatrixRuleEnumProcWrapper(MatrixRuleEnumProc callback)
	{
		this.callback = callback;
	}
	#endregion

	#region Output
	public void Invoke([In] [MarshalAs(UnmanagedType.Interface)] Rule_ClearanceGapByLayer_intf.IClearanceGapByLayerConstraintImplementation argRule, [In] [MarshalAs(UnmanagedType.BStr)] string argRowName, RT_PCB.TMatrixItemType argRowType, [In] [MarshalAs(UnmanagedType.BStr)] string argColName, RT_PCB.TMatrixItemType argColType)
	{
		callback.Invoke(BaseWrapper.GetManagedWrapper<ClearanceGapByLayerConstraint>(argRule), argRowName, argRowType, argColName, argColType);
	}
	#endregion

	public static MatrixRuleEnumProcWrapper Create(MatrixRuleEnumProc callback)
	{
		if(callback is null)
		{
			return null;
		}
		return new MatrixRuleEnumProcWrapper(callback);
	}
}
