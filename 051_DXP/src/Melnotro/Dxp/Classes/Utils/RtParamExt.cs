namespace Melnotro.Dxp.Classes.Utils
{

public static class RtParamExt
{
//**************************************************************************
//	Описание строки запроса доступа к ресурсу через API. Для внешних 
//	ресурсов осуществляется использование последовательных значений
//	cParamDelimiter для передачи данных между пользователем и сервером API.
//**************************************************************************

	// GetActionState и его параметры

	/// <summary>
	/// Специализированный параметр, запрашивающий состояние ресурса
	/// </summary>
	public const string cGetStateParameter = "GetActionState"; // ресурс языка

	/// <summary>
	/// Запрос состояния - заголовок.
	/// </summary>
	public const string cGetStateCaption = "Caption";

	/// <summary>
	/// Имя файла, указывающего кнопку действия на меню или панели инструментов
	/// </summary>
	public const string cGetStateBitmap = "Bitmap";

	/// <summary>
	/// Активен ли или нет элемент меню или панели инструментов
	/// </summary>
	public const string cGetStateEnabled = "Enabled";

	/// <summary>
	/// Проверен ли или нет элемент меню или панели инструментов
	/// </summary>
	public const string cGetStateChecked = "Checked";

	// Параметры

	/// <summary>
	/// Параметр для установки/получения значения
	/// </summary>
	public const string cValueParam = "_Value_"; // ресурс языка

	/// <summary>
	/// Параметр для запроса на редактирование
	/// </summary>
	public const string cEditParam = "_Edit_"; // ресурс языка

	/// <summary>
	/// Параметр для обмена списочной информацией в формате разделения через CValuesDelimeter
	/// </summary>
	public const string cListParam = "_ListItems_"; // ресурс языка

	/// <summary>
	/// Параметр для обмена списком индексов (перечисляются через CValueDelimiter, 0-based)
	/// </summary>
	public const string cListIndexesParam = "_ListIndexes_"; // ресурс языка

	/// <summary>
	/// Параметр для обмена списочной информацией в формате через "|"
	/// </summary>
	public const string cGetListParam = "_GetList_"; // ресурс языка


// Для специальных команд - определение параметра "Mode", например, для переключения курсора
//
	/// <summary>
	/// Доступ к состоянию выделенного режима, например, для <see cref="Pcb_ToggleCursorTypePlugin"/>.
	/// </summary>
	public const string cModeParam = "Mode";

	/// <summary>
	/// Параметр для доступа к элементу разделения с использованием <see cref="TPath"/> - строка динамического пути
	/// </summary>
	public const string cPathParam = "_Path_";

	/// <summary>
	/// Передается для запроса количества объектов в дочернем списке заданного пути
	/// </summary>
	public const string cGetCountParam = "_GetCount_";

	/// <summary>
	/// Передается для запроса доступа к объекту с заданным <see cref="TPath"/> путем
	/// </summary>
	public const string cGetItemParam = "_GetItem_";


	// Разделитель параметров запроса: для частного параметра, согласно контракту. Встречается в запросах
	public const char cParamDelimiter = '|';

	// Разделитель параметров запроса: для внутреннего использования. Возвращается ответом API на запрос.
	// Метод RtActionInvokeExt.RequestDXPAction(... args) - разделяет входную строку через этот разделитель.
	public const char cParamDelim2 = '\u0002'; // для приватного исп-ния

	// Параметры значений со спецификацией типизированного разделения на формате языка
	public const char CValuesDelimiter = '~'; // ресурс языка

} //RtParamExt

} //namespace Melnotro.Dxp.Classes.Utils
