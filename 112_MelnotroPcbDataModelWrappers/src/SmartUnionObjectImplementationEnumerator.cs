using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

/// <summary>
/// Exposes a native smart union object enumerator through EnumeratorWrapperToWComplex, which is
/// declared with SmartUnionObject as the managed type. MoveNext and GetCurrent forward to the
/// native enumerator, and GetCurrent returns the raw implementation object.
/// </summary>
internal class SmartUnionObjectImplementationEnumerator : EnumeratorWrapperToWComplex<SmartUnionObject_intf.ISmartUnionObjectImplementation, SmartUnionObject>
{
	#region Private
	private readonly SmartUnionObjectImplementationEnumerator_intf.ISmartUnionObjectImplementationEnumerator enumerable;

	private SmartUnionObjectImplementationEnumerator(SmartUnionObjectImplementationEnumerator_intf.ISmartUnionObjectImplementationEnumerator enumerable)
	{
		this.enumerable = enumerable;
	}

	#endregion

	#region Public
	/// <summary>
	/// Only construction path; a null enumerator gives null rather than an instance.
	/// </summary>
	public static SmartUnionObjectImplementationEnumerator Create(SmartUnionObjectImplementationEnumerator_intf.ISmartUnionObjectImplementationEnumerator enumerable)
	{
		if(enumerable is null)
		{
			return null;
		}
		return new SmartUnionObjectImplementationEnumerator(enumerable);
	}
	public override SmartUnionObject_intf.ISmartUnionObjectImplementation GetCurrent()
	{
		return enumerable.GetCurrent();
	}

	public override bool MoveNext()
	{
		return enumerable.MoveNext();
	}
	#endregion
}
