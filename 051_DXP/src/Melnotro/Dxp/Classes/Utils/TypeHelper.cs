using System;
using System.Runtime.CompilerServices;


namespace Melnotro.Dxp.Classes.Utils
{

public static class TypeHelper
{

	/// <summary>
	/// Возвращает имя типа без спецификации версии.
	/// Исключительный случай для типа <see cref="System.Windows.Media.TextFormatting.TextRun"/> из WPF
	/// из сборки PresentationCore, вызывающий конфликт версий из-за разных зависимостей сборок.
	/// </summary>
	/// <param name="type">Тип для декодирования</param>
	/// <returns>FQ-строка имени без указания информации о сборке</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static string GetFQTypeNameWithoutVersion(Type type)
	{
		// The comparison is exact and case-sensitive on the simple assembly name.
		var asmName = type.Assembly.GetName().Name;

		// PresentationCore types get a fixed version, culture and public key token so the name
		// resolves the same across differing assembly dependencies.
		if (asmName == "PresentationCore")
			return type.FullName + ", " + asmName 
						+ ", Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35";

		// Every other type keeps its full assembly-qualified name, including its real version.
		return type.AssemblyQualifiedName;
	}

} //TypeHelper



} //namespace Melnotro.Dxp.Classes.Utils
