// The viewer's own helpers that its files call as Utils.* (written from the callers; the host's
// DXP.Utils members are called qualified and stay there).
namespace SimView;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;

public static partial class Utils
{
    /// <summary>Delphi's Supports: the object as T when it implements T.</summary>
    public static bool Supports<T>(object obj, out T result) where T : class
    {
        result = obj as T;
        return result != null;
    }

    /// <summary>Delphi's SetLength of a dynamic array: kept items stay, new ones are default.</summary>
    public static void SetLength<T>(ref T[] array, int length)
    {
        Array.Resize(ref array, length);
    }

    public static int Size<T>(T[] array) => array == null ? 0 : array.Length;

    /// <summary>A command's parameter ("Name=Value|...") by name.</summary>
    public static bool GetState_Parameter(StringBuilder parameters, string name, ref string value)
    {
        return DXP.Utils.GetParamterValue(parameters?.ToString(), name, ref value);
    }

    /// <summary>Whether the point lies in the rectangle (right and bottom edges outside, as Windows has it).</summary>
    public static bool PtInRect(rt_basic.TRect rect, Basic.TPoint point)
    {
        return point.X >= rect.Left && point.X < rect.Right && point.Y >= rect.Top && point.Y < rect.Bottom;
    }

    private static readonly Stopwatch clock = Stopwatch.StartNew();

    /// <summary>Seconds since the viewer started; callers take differences.</summary>
    public static double GetTotalSeconds() => clock.Elapsed.TotalSeconds;

    /// <summary>
    /// Creates the named class of an assembly in the host's system folder and hands it out as T;
    /// false when the assembly, the class or the interface is missing.
    /// </summary>
    public static bool GetInterfaceFromAssembly<T>(string relativePath, string typeName, out T result) where T : class
    {
        result = null;
        try
        {
            Type type = Assembly.LoadFrom(System.IO.Path.Combine(DXP.Utils.MelnotroSystemPath, relativePath)).GetType(typeName);
            result = type == null ? null : Activator.CreateInstance(type) as T;
        }
        catch (Exception e) when (e is System.IO.IOException || e is BadImageFormatException || e is TargetInvocationException)
        {
        }
        return result != null;
    }

    public static double[] GetDoublesFromPointer(IntPtr pointer, int count)
    {
        double[] result = new double[count];
        if (count > 0) Marshal.Copy(pointer, result, 0, count);
        return result;
    }

    public static List<int> GetIntegersFromPointer(IntPtr pointer, int count)
    {
        int[] result = new int[count];
        if (count > 0) Marshal.Copy(pointer, result, 0, count);
        return new List<int>(result);
    }

    /// <summary>An array of pointers to zero-terminated ANSI strings.</summary>
    public static List<string> GetAnsiStringsFromPointer(IntPtr pointer, int count)
    {
        var result = new List<string>(count);
        for (int i = 0; i < count; i++) result.Add(Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(pointer, i * IntPtr.Size)));
        return result;
    }

    /// <summary>An array of pointers to zero-terminated UTF-16 strings.</summary>
    public static List<string> GetUnicodeStringsFromPointer(IntPtr pointer, int count)
    {
        var result = new List<string>(count);
        for (int i = 0; i < count; i++) result.Add(Marshal.PtrToStringUni(Marshal.ReadIntPtr(pointer, i * IntPtr.Size)));
        return result;
    }

    /// <summary>Delphi's Val: the number in s, code 0, or the 1-based position of the first bad character.</summary>
    public static void Val(string s, ref double value, ref int code)
    {
        s = s ?? string.Empty;
        if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double v)) { value = v; code = 0; return; }
        code = BadCharPosition(s);
    }

    public static void Val(string s, ref int value, ref int code)
    {
        s = s ?? string.Empty;
        if (int.TryParse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int v)) { value = v; code = 0; return; }
        code = BadCharPosition(s);
    }

    private static int BadCharPosition(string s)
    {
        for (int i = 0; i < s.Length; i++)
        {
            if (!(char.IsDigit(s[i]) || s[i] == '.' || ((s[i] == '-' || s[i] == '+') && i == 0))) return i + 1;
        }
        return s.Length + 1;
    }

    /// <summary>Delphi's Str: the number as text.</summary>
    public static void Str(int value, ref string text) => text = value.ToString(CultureInfo.InvariantCulture);

    /// <summary>A new unique id of eight upper-case letters, as the host's objects have.</summary>
    public static string GenerateNewUniqueId()
    {
        var chars = new char[8];
        for (int i = 0; i < chars.Length; i++) chars[i] = (char)('A' + random.Next(26));
        return new string(chars);
    }

    private static readonly Random random = new Random();
}

/// <summary>Supports called on the object itself.</summary>
public static class ObjectExtensions
{
    public static bool Supports<T>(this object obj, out T result) where T : class => Utils.Supports(obj, out result);
}

public static class TRectHelper
{
    public static rt_basic.TRect Create(int left, int top, int right, int bottom) =>
        new rt_basic.TRect { Left = left, Top = top, Right = right, Bottom = bottom };
}

public static class TPointHelper
{
    public static Basic.TPoint Create(int x, int y) => new Basic.TPoint(x, y);
}

/// <summary>Delphi's string routines with 1-based positions, as the viewer's files call them.</summary>
public static class StringUtils
{
    /// <summary>The 1-based position of sub in s from offset on, 0 when absent.</summary>
    public static int Pos(string sub, string s, int offset)
    {
        if (string.IsNullOrEmpty(sub) || s == null || offset < 1 || offset > s.Length) return 0;
        return s.IndexOf(sub, offset - 1, StringComparison.Ordinal) + 1;
    }

    /// <summary>Names compare without regard to case.</summary>
    public static bool StringsEqual(this string a, string b) => string.Equals(a ?? string.Empty, b ?? string.Empty, StringComparison.OrdinalIgnoreCase);

    /// <summary>Count characters from the 1-based index (clipped to the string).</summary>
    public static string Copy(this string s, int index, int count)
    {
        s = s ?? string.Empty;
        if (index < 1) index = 1;
        if (index > s.Length || count <= 0) return string.Empty;
        return s.Substring(index - 1, Math.Min(count, s.Length - index + 1));
    }

    public static string MidStr(string s, int index, int count) => Copy(s, index, count);

    public static string LeftStr(string s, int count) => Copy(s, 1, count);

    public static string Trim(string s) => (s ?? string.Empty).Trim(' ', '\t', '\r', '\n', '\0');

    /// <summary>The character at the 1-based index.</summary>
    public static char DIndex(this string s, int index) => s[index - 1];

    /// <summary>The 1-based position of the last delimiter in s, 0 when there is none.</summary>
    public static int LastDelimiter(char delimiter, string s) => (s ?? string.Empty).LastIndexOf(delimiter) + 1;

    public static int StrToInt(string s) => int.Parse(s.Trim(), CultureInfo.InvariantCulture);

    public static bool TryStrToFloat(string s, ref double value)
    {
        if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double v)) return false;
        value = v;
        return true;
    }
}

/// <summary>
/// A sweep step's waves carry the step's suffix (e.g. "#2") after their name and expressions, as
/// the sim data panel (151) strips it: "v(out)#2" is "v(out)" of step "#2". Written from the callers.
/// </summary>
public static class WaveFunctions
{
    public static string DecorateWaveName(string name, string suffix) => DecorateWaveExpression(name, suffix);

    public static string UndecorateWaveName(string name, string suffix) => UndecorateWaveExpression(name, suffix);

    /// <summary>An empty expression stays empty; one that already ends in the suffix is kept.</summary>
    public static string DecorateWaveExpression(string expression, string suffix)
    {
        if (string.IsNullOrEmpty(expression) || string.IsNullOrEmpty(suffix) || expression.EndsWith(suffix)) return expression ?? string.Empty;
        return expression + suffix;
    }

    public static string UndecorateWaveExpression(string expression, string suffix)
    {
        if (string.IsNullOrEmpty(expression) || string.IsNullOrEmpty(suffix) || !expression.EndsWith(suffix)) return expression ?? string.Empty;
        return expression.Substring(0, expression.Length - suffix.Length);
    }

    public static bool SameDecoratedExpression(string expression1, string suffix1, string expression2, string suffix2) =>
        StringUtils.StringsEqual(UndecorateWaveExpression(expression1, suffix1), UndecorateWaveExpression(expression2, suffix2));

    public static bool SameDecoratedName(string name1, string suffix1, string name2, string suffix2) =>
        SameDecoratedExpression(name1, suffix1, name2, suffix2);

    /// <summary>Two waves of one sweep step carry the same suffix.</summary>
    public static bool GuessWaveInSameSweepStep(SDFInterfaces.IPlottedWave wave1, SDFInterfaces.IPlottedWave wave2) =>
        wave1.GetProperty_Suffix() == wave2.GetProperty_Suffix();
}

/// <summary>
/// An array copied to unmanaged memory for a native or callback call, freed on Dispose: strings as
/// an array of pointers to UTF-16 strings (as the dashboard's callback, 152, reads them), integers
/// as 32-bit values.
/// </summary>
public sealed class ArrayAllocHelper : IDisposable
{
    private readonly IntPtr block;
    private readonly List<IntPtr> strings = new List<IntPtr>();

    public ArrayAllocHelper(string[] values)
    {
        values = values ?? new string[0];
        block = Marshal.AllocHGlobal(Math.Max(1, values.Length) * IntPtr.Size);
        for (int i = 0; i < values.Length; i++)
        {
            IntPtr s = Marshal.StringToHGlobalUni(values[i] ?? string.Empty);
            strings.Add(s);
            Marshal.WriteIntPtr(block, i * IntPtr.Size, s);
        }
    }

    public ArrayAllocHelper(int[] values)
    {
        values = values ?? new int[0];
        block = Marshal.AllocHGlobal(Math.Max(1, values.Length) * sizeof(int));
        if (values.Length > 0) Marshal.Copy(values, 0, block, values.Length);
    }

    public static implicit operator IntPtr(ArrayAllocHelper helper) => helper.block;

    public void Dispose()
    {
        foreach (IntPtr s in strings) Marshal.FreeHGlobal(s);
        Marshal.FreeHGlobal(block);
    }
}
