/*
 * Adapts a managed LayerProc delegate to the COM-visible ILayerProc interface, and back. Create
 * wraps a delegate. GetManagedCallback returns the original delegate when given one of these
 * wrappers, and otherwise returns a lambda that calls the interface.
 */
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;
using Melnotro.Pcb.DataModel.Wrappers.Common;

namespace Melnotro.Pcb.DataModel.Wrappers;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
internal sealed class LayerProcWrapper : Viaobj_intf.ILayerProc, TypeWrapperInterfaces.IProc<RT_PCB.TV7_LayerWrapper>
{
	#region Privates
	private readonly LayerProc callback;

	// Blocking default constructor
	private LayerProcWrapper(LayerProc callback)
	{
		this.callback = callback;

	}
	#endregion

	#region ILayerProc Members

	public void Invoke(RT_PCB.TV7_LayerWrapper layer)
	{
		callback.Invoke(layer);
	}

	#endregion

	#region Methods

	internal static Viaobj_intf.ILayerProc Create(LayerProc aProc)
	{
		// A null delegate gives a null interface, never a wrapper around null.
		if(aProc is null)
		{
			return null;
		}
		return new LayerProcWrapper(aProc);
	}

	public static LayerProc GetManagedCallback(Viaobj_intf.ILayerProc callback)
	{
		if(callback is null)
		{
			return null;
		}

		if(callback is LayerProcWrapper wrapper)
		{
			return wrapper.callback;
		}

		return (param) => callback.Invoke(param);
	}
	#endregion
}
