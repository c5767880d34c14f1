namespace MergeInterfaces;

/// <summary>
/// Two 32-bit ints with no padding, 8 bytes in all.
/// </summary>
[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
public struct TTileIndex
{
	public int I;
	public int J;
}
