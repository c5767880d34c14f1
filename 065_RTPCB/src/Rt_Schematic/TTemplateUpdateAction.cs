namespace Rt_Schematic;
/// <summary>
/// Host enumeration: what setting or updating a sheet's template does to the sheet (ISchTemplates).
/// </summary>
public enum TTemplateUpdateAction
{
	cTemplateUpdate_DoNotUpdateQuick,
	cTemplateUpdateQuick,
	eTemplateUpdateAction_UpdateAll
}
