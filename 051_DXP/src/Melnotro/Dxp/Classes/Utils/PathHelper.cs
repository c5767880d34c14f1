using System;
using System.IO;
using System.Runtime.CompilerServices;


namespace Melnotro.Dxp.Classes.Utils
{

public static class PathHelper
{
	/// <summary>
	/// Возвращает путь до родительской папки для переданного пути. Срабатывает только для директорий.
	/// Если искомая папка это корневая директория, то она же и вернется.
	/// Метод не использует <see cref="Path.GetDirectoryName"/>,
	/// поэтому не приводит путь к абсолютному (нормализация) 
	/// </summary>
	/// <param name="path">Абсолютный путь до папки</param>
	/// <returns>Полный путь до родительской папки</returns>
	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public static string GetParentFolderWithoutNormalization(string path)
	{
		// Null or empty input gives null rather than an exception, so callers must check the
		// result.
		if (string.IsNullOrEmpty(path))
			return null;

		var separators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
		var root = Path.GetPathRoot(path).AsSpan();

		string trimmedPath = path.TrimEnd(separators);
		int separatorIndex = trimmedPath.LastIndexOfAny(separators);

			  
		if (root.IsEmpty)
		{
			if (separatorIndex < 0)
				return null;
		}
		else
		{
			// A path that is only its root, such as "C:\" or "C:\\\", has no parent and yields
			// null.
			if(trimmedPath.Length <= root.Length)
				return null;

			// A separator at or inside the root means the parent is the root itself, so "C:\a"
			// gives "C:\" with its trailing separator kept.
			if (separatorIndex <= root.Length)
				return root.ToString();
		}


		// The substring is cut from the trimmed path, so "C:\a\b\" gives "C:\a" without any
		// trailing separator and without resolving ".." or relative segments.
		return trimmedPath.Substring(0, separatorIndex);
	}

} //PathHelper



} //namespace Melnotro.Dxp.Classes.Utils
