namespace Melnotro.Dxp.Classes
{

/// <summary>
/// Интерфейс для поддержки в переопределения состояния опций:
/// разрешить / запретить их переопределение
/// </summary>
internal interface IOverrideOptionsSupport
{
	/// <summary>
	/// Состояние доступности свойства для формы
	/// </summary>
	bool IsOverrideEnabled { get; set; }
}


}
