/*
 * Declares a public class that has only an empty parameterless constructor.
 */
using Melnotro.Edp.Classes;

namespace Melnotro.Pcb.DataModel.Wrappers.EntryPoint_intf;

public class Consts
{
	public Consts()
	{
	}

}
