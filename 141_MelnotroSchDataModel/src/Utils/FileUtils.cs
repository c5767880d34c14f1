/*
 * File-name and file-location helpers. Two string helpers sanitise a name and strip an extension,
 * and PathAddBackslash guarantees a trailing separator. FindFileAnyWhere resolves the client API
 * from the IoC container and hands it to ExistAnyWhere. ExistAnyWhere probes a fixed sequence of
 * folders and leaves the hit in the ref path. If that fails, the search is repeated on the bare
 * file name. Each existence test goes through the client API's ExistSpecific.
 */
using OccProxy;
namespace Melnotro.Sch.DataModel.Utils;

using System;
using System.IO;
using System.Runtime.InteropServices;
using Melnotro.Sch.Base.Utils;
using RT_ClientServerInterface;
using SCHInterfaces;

public static class FileUtils
{
    public static string RemoveBadCharactersFromFileName(string s)
    {
        if (string.IsNullOrEmpty(s))
        {
            return s;
        }

        var chars = s.ToCharArray();
        for (var i = 0; i < s.Length; i++)
        {
            // Each of the nine characters : / \ > < | ? " * becomes '_', so "a:b?.txt" turns into
            // "a_b_.txt". Null and empty input are returned unchanged.
            if (":/\\><|?\"*".Contains(chars[i]))
            {
                chars[i] = '_';
            }
        }

        return new string(chars);
    }

    public static string GetFullFileNameWithoutExtension(this string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return path;
        }

        // Cuts at the last '.' anywhere in the string, so "C:\dir\file.txt" gives "C:\dir\file". A
        // string with no dot comes back whole.
        var lastIndexOf = path.LastIndexOf('.');

        if (lastIndexOf == -1)
        {
            return path;
        }

        return path.Substring(0, lastIndexOf);
    }

    public static string PathAddBackslash(string path)
    {
        // Both local functions read path by closure, so they see the trimmed value assigned before
        // they are called.
        bool PathEndsWithDirectorySeparator()
        {
            if (path.Length == 0)
            {
                return false;
            }

            var c = path[path.Length - 1];
            return c == Path.DirectorySeparatorChar ||
                   c == Path.AltDirectorySeparatorChar;
        }

        char GetDirectorySeparatorUsedInPath()
        {
            // Appends '/' when the path already contains it anywhere, otherwise the platform
            // separator: "C:/dir " becomes "C:/dir/".
            return !path.Contains(Path.AltDirectorySeparatorChar) ? Path.DirectorySeparatorChar : Path.AltDirectorySeparatorChar;
        }

        if (path == null)
        {
            throw new ArgumentNullException("path");
        }

        path = path.TrimEnd();
        if (PathEndsWithDirectorySeparator())
        {
            return path;
        }

        return path + GetDirectorySeparatorUsedInPath();
    }

    /// <summary>
    ///  Searches for the file in several known locations.
    /// </summary>
    /// <param name="path"> file name or full file path. Full path will be updated if appropriated file is found in new location</param>
    public static bool FindFileAnyWhere(ref string path)
    {
        // Without a registered IClient or a client API nothing can be probed, so the result is
        // false and path is left as given.
        var client = IoCProvider.ResolveOptional<IClient>();
        var clientApi = client?.GetClientAPI();
        if (clientApi == null)
        {
            return false;
        }

        if (!ExistAnyWhere(ref path, clientApi))
        {
            // try to find the file without using extended filename specification mechanics
            path = clientApi.ExtractWholeFileNameFromPath(path);
            ExistAnyWhere(ref path, clientApi);
        }

        // The answer is re-checked on whatever path the search left behind. On failure that is the
        // last candidate tried, not the caller's original value.
        return clientApi.ExistSpecific(path);
    }

    private static bool ExistAnyWhere(ref string path, IClientAPI_Interface clientApi)
    {
        if (clientApi.ExistSpecific(path))
        {
            return true;
        }

        // filename keeps the caller's input, so later candidates are built from it and not from
        // the previous candidate stored in path.
        var filename = path;
        path = clientApi.ConvertFileNameToExeFileName(filename);
        if (clientApi.ExistSpecific(path))
        {
            return true;
        }

        //  Possibly one of the extension (AddOn) folders.
        path = Path.GetDirectoryName(typeof(IWirerManager).Assembly.Location);
        if (!string.IsNullOrEmpty(path))
        {
            path = Path.Combine(path, filename);
            if (clientApi.ExistSpecific(path))
            {
                return true;
            }
        }

        var wholeFileName = clientApi.ExtractWholeFileNameFromPath(filename);
        path = Path.Combine(clientApi.SpecialFolder_MelnotroApplicationData(), wholeFileName);
        if (clientApi.ExistSpecific(path))
        {
            return true;
        }

        // Shared windows folder.
        path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), wholeFileName);
        if (clientApi.ExistSpecific(path))
        {
            return true;
        }

        // Windows system folder.
        path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), wholeFileName);
        if (clientApi.ExistSpecific(path))
        {
            return true;
        }

        // Old path for common utilities DLLs
        path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "command", wholeFileName);
        if (clientApi.ExistSpecific(path))
        {
            return true;
        }

        // PATH environment variable folders
        foreach (var envVariable in Environment.GetEnvironmentVariable("PATH")?.Split(';') ??
                                    Array.Empty<string>())
        {
            path = Path.Combine(envVariable, filename);
            if (clientApi.ExistSpecific(path))
            {
                return true;
            }
        }

        return false;
    }

}
