namespace RT_PCB3DInterface;

/// <summary>
/// The kind of a 3D primitive (IPCB_3DBaseShape.GetState_PrimitiveKind). The tree names no
/// value, so none is declared here.
/// </summary>
public enum T3DPrimitiveKind : byte
{
}
