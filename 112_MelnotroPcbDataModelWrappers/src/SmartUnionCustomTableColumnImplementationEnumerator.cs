/*
 * Exposes a native smart union custom table column enumerator through EnumeratorWrapperToWComplex,
 * which is declared with SmartUnionCustomTableColumn as the managed type. MoveNext and GetCurrent
 * forward to the native enumerator, and GetCurrent returns the raw implementation object.
 */
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

internal class SmartUnionCustomTableColumnImplementationEnumerator : EnumeratorWrapperToWComplex<SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation, SmartUnionCustomTableColumn>
{
	#region Private
	private readonly SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementationEnumerator enumerable;

	private SmartUnionCustomTableColumnImplementationEnumerator(SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementationEnumerator enumerable)
	{
		this.enumerable = enumerable;
	}
	#endregion

	#region Public
	/// <summary>
	/// The constructor is private, so this is the only way to build one. It returns null for a null
	/// enumerator, so callers must check before using the result.
	/// </summary>
	public static SmartUnionCustomTableColumnImplementationEnumerator Create(SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementationEnumerator enumerable)
	{
		if(enumerable is null)
		{
			return null;
		}
		return new SmartUnionCustomTableColumnImplementationEnumerator(enumerable);
	}
	public override SmartUnionCustomTableObject_intf.ISmartUnionCustomTableColumnImplementation GetCurrent()
	{
		return enumerable.GetCurrent();
	}

	public override bool MoveNext()
	{
		return enumerable.MoveNext();
	}
	#endregion
}
