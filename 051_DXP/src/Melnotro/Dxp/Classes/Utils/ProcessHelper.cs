using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Security;


namespace Melnotro.Dxp.Classes.Utils
{
public static class ProcessHelper
{
	/* Changlelog:
	 * ==============
	 * 1.0: Вынесен начальный класс из Mechanical.
	 * 3.0: Реализована поддержка запуска с конкретной учетной записью (установкой дополнительных параметров).
	 */


	private static readonly List<Func<ProcessStartInfo, Tuple<bool, Process>>> ProcessStartTries;


	/// <summary>
	/// The list order is the order of attempts: default setting first, then shell execute on, then
	/// off.
	/// </summary>
	static ProcessHelper()
	{
		ProcessStartTries = new List<Func<ProcessStartInfo, Tuple<bool, Process>>>();
		ProcessStartTries.Add(DefaultExecutionTry);
		ProcessStartTries.Add(UseShellExecutionTry);
		ProcessStartTries.Add(UnuseShellExecutionTry);
	}

	#region Запуск процесса от имени текущей учетной записи

	/// <summary>
	/// Безопасный запуск внешнего приложения.
	/// С обработкой исключений, возвращает результат запуска
	/// </summary>
	/// <param name="fileName">Файл запуска приложения, например, 'cmd.exe'</param>
	/// <returns>Объект <see cref="Process"/> запущенного процесса или <see cref="null"/>, если процесс не был запущен</returns>
	public static Process SafeStartProcess(this string fileName)
	{
		return SafeStartProcessImpl(new ProcessStartInfo(fileName));
	}


	/// <summary>
	/// Безопасный запуск внешнего приложения.
	/// С обработкой исключений, возвращает результат запуска с указанием дополнительных настроек.
	/// </summary>
	/// <param name="startInfo">Начальная информация для запуска</param>
	/// <returns>Объект <see cref="Process"/> запущенного процесса или <see cref="null"/>, если процесс не был запущен</returns>
	public static Process SafeStartProcess(System.Diagnostics.ProcessStartInfo startInfo)
	{
		return SafeStartProcessImpl(startInfo);
	}

	#endregion


	#region Запуск процесса от имени альтернативной учетной записи

	/// <summary>
	/// Безопасный запуск внешнего приложения с указанием аргументов.
	/// С обработкой исключений, возвращает результат запуска
	/// </summary>
	/// <param name="fileName">Файл запуска приложения, например, 'cmd.exe'</param>
	/// <param name="arguments">Аргументы запуска</param>
	/// <returns>Объект <see cref="Process"/> запущенного процесса или <see cref="null"/>, если процесс не был запущен</returns>
	public static Process SafeStartProcess(string fileName, string arguments)
	{
		return SafeStartProcessImpl(new ProcessStartInfo(fileName, arguments));
	}


	/// <summary>
	/// Безопасный запуск внешнего приложения с указанием других учетных данных.
	/// С обработкой исключений, возвращает результат запуска
	/// </summary>
	/// <param name="fileName">Файл запуска приложения, например, 'cmd.exe'</param>
	/// <param name="userName">Имя пользователя для учетной записи с правами доступа для запуска приложения</param>
	/// <param name="password">Пароль для учетной записи с правами доступа для запуска приложения</param>
	/// <param name="domain">Домен учетной записи с правами доступа для запуска приложения</param>
	/// <returns>Объект <see cref="Process"/> запущенного процесса или <see cref="null"/>, если процесс не был запущен</returns>
	public static Process SafeStartProcess(string fileName, string userName, SecureString password, string domain)
	{
		// Credential overloads go through the same retry list; UserName with shell execute on is
		// rejected by Process.Start, so that attempt throws and the next setting is tried.
		return SafeStartProcessImpl(new ProcessStartInfo(fileName)
			{
				  UserName = userName, Password = password, Domain = domain
			});
	}


	/// <summary>
	/// Безопасный запуск внешнего приложения с указанием других учетных данных.
	/// С обработкой исключений, возвращает результат запуска
	/// </summary>
	/// <param name="fileName">Файл запуска приложения, например, 'cmd.exe'</param>
	/// <param name="arguments">Аргументы запуска</param>
	/// <param name="userName">Имя пользователя для учетной записи с правами доступа для запуска приложения</param>
	/// <param name="password">Пароль для учетной записи с правами доступа для запуска приложения</param>
	/// <param name="domain">Домен учетной записи с правами доступа для запуска приложения</param>
	/// <returns>Объект <see cref="Process"/> запущенного процесса или <see cref="null"/>, если процесс не был запущен.</returns>
	public static Process SafeStartProcess(string fileName, string arguments, 
	                                       string userName, SecureString password, string domain)
	{
		return SafeStartProcessImpl(new ProcessStartInfo(fileName, arguments)
			{
				  UserName = userName, Password = password, Domain = domain
			});
	}

	#endregion


	#region Внутренний функционал
	/// <summary>
	/// Безопасный запуск приложения. Поддерживает параметры запуска приложения.
	/// Контролирует исключительные случаи, чтобы не нарушать работу объекта.
	/// </summary>
	/// <returns>Возвращает объект процесса или null, если процесс не смог был запущен.</returns>

	private static Process SafeStartProcessImpl(System.Diagnostics.ProcessStartInfo startInfo)
	{
		// The first attempt that starts without an exception wins; later attempts are skipped.
		foreach (var func in ProcessStartTries)
		{
			// Each attempt may change UseShellExecute on the caller's startInfo, so that object is
			// left with the value of the last attempt made.
			var info = func(startInfo);
			if (info.Item1)
				return info.Item2;
		}
		// Null is returned only when every attempt threw; callers must check for it.
		return null;
	}

	// Запуск приложения без явного указания ShellExecution (использует значение по-умолчанию)
	//
	private static Tuple<bool, Process> DefaultExecutionTry(ProcessStartInfo startInfo)
	{
		return ShellExecutionRunImpl(startInfo, null);
	}

	private static Tuple<bool, Process> UseShellExecutionTry(ProcessStartInfo startInfo)
	{
		return ShellExecutionRunImpl(startInfo, true);
	}

	private static Tuple<bool, Process> UnuseShellExecutionTry(ProcessStartInfo startInfo)
	{
		return ShellExecutionRunImpl(startInfo, false);
	}

	// Внутренняя реализация попытки запуска
	//
	private static Tuple<bool, Process> ShellExecutionRunImpl(ProcessStartInfo startInfo,
	                                                          bool?            useShellExecute)
	{
		Process process = null;
		bool    started;
		try
		{
			// A null setting leaves UseShellExecute as the caller set it, so the caller's choice
			// is tried first.
			if (useShellExecute.HasValue)
				startInfo.UseShellExecute = useShellExecute.Value;

			// Process.Start can itself return null without throwing, for example when shell
			// execute reuses an existing process; that still counts as a successful start and
			// stops the retries.
			process = Process.Start(startInfo);
			started = true;
		}
		catch (Exception)
		{
			started = false;
		}

		return new Tuple<bool, Process>(started, process);
	}
	#endregion

} //ProcessHelper

} //namespace Melnotro.Dxp.Classes.Utils
