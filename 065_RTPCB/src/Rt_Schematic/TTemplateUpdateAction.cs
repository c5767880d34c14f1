namespace Rt_Schematic;
/// <summary>
/// Host enumeration; no caller names a value of it.
/// </summary>
public enum TTemplateUpdateAction
{
}
