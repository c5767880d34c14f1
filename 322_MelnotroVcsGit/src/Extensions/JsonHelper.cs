using System;
using System.IO;
using Newtonsoft.Json;

namespace Melnotro.Vcs.Git.Extensions;

internal static class JsonHelper
{
    /// <summary>
    /// Serializes object to Json and writes to file
    /// </summary>
    public static void WriteObject<TObj>(TObj obj, string filePath) where TObj : class
    {
        var json = JsonConvert.SerializeObject(obj);
        // Overwrites any existing file; a failure partway can leave the file truncated.
        File.WriteAllText(filePath, json);
    }

    /// <summary>
    /// Read object from Json file and deserialize into type <typeparamref name="TObj"/>
    /// </summary>
    public static TObj ReadObject<TObj>(string filePath) where TObj : class
    {
        var raw = File.ReadAllText(filePath);
        // A file holding the JSON literal null deserializes to null with no exception.
        return JsonConvert.DeserializeObject<TObj>(raw);
    }

    /// <summary>
    /// Serializes object to Json and writes to file. Wrap operation into try/catch block
    /// </summary>
    public static bool WriteObjectSilent<TObj>(TObj obj, string filePath, Action<string> errorCallback = null)
        where TObj : class
    {
        try
        {
            WriteObject(obj, filePath);
            return true;       
        }
        catch (Exception ex)
        {
            // The callback receives the full exception text, stack trace included.
            errorCallback?.Invoke(ex.ToString());
            return false;
        }
    }

    /// <summary>
    /// Read object from Json file and deserialize into type <typeparamref name="TObj"/>. Allow to trap error with <paramref name="errorCallback"/>
    /// </summary>
    public static TObj ReadObjectSilent<TObj>(string filePath, Action<string> errorCallback = null)
        where TObj : class
    {
        try
        {
            return ReadObject<TObj>(filePath);
        }
        catch (Exception ex)
        {
            errorCallback?.Invoke(ex.ToString());
            // A null return means either a failure or a file whose JSON was null; only the
            // callback tells them apart.
            return null;
        }
    }
}
