/*
 * Exposes a native layer stack table column enumerator through EnumeratorWrapperToWComplex, which
 * is declared with LayerStackTableColumn as the managed type. MoveNext and GetCurrent forward to
 * the native enumerator, and GetCurrent returns the raw implementation object.
 */
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

internal class LayerStackTableColumnImplementationEnumerator : EnumeratorWrapperToWComplex<LayerStackTableObject_intf.ILayerStackTableColumnImplementation, LayerStackTableColumn>
{
	#region Private
	private readonly LayerStackTableObject_intf.ILayerStackTableColumnImplementationEnumerator enumerable;

	private LayerStackTableColumnImplementationEnumerator(LayerStackTableObject_intf.ILayerStackTableColumnImplementationEnumerator enumerable)
	{
		this.enumerable = enumerable;
	}

	#endregion

	#region Public

	/// <summary>
	/// The constructor is private, so this is the only way to build one. It returns null for a null
	/// enumerator, so callers must check the result.
	/// </summary>
	public static LayerStackTableColumnImplementationEnumerator Create(LayerStackTableObject_intf.ILayerStackTableColumnImplementationEnumerator enumerable)
	{
		if(enumerable is null)
		{
			return null;
		}
		return new LayerStackTableColumnImplementationEnumerator(enumerable);
	}
	public override LayerStackTableObject_intf.ILayerStackTableColumnImplementation GetCurrent()
	{
		return enumerable.GetCurrent();
	}

	public override bool MoveNext()
	{
		return enumerable.MoveNext();
	}

	#endregion
}
