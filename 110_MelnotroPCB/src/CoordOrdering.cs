/*
 * Puts two integers in ascending order in place, swapping them only when the second is smaller.
 */
namespace Melnotro.Pcb
{
    internal static class CoordOrdering
	{
		public const int cDefaultBuffersize = 1181102;

		public static void Order(ref int a, ref int b)
		{
			if (b < a)
			{
				Melnotro.Pcb.Common.xPCBProcs.CoordSwap(ref a, ref b);
			}
  
		}
	}
}
