namespace Melnotro.Importers.Common.Utils
{
    /// <summary>
    /// Path, number, list and object helpers the importers share.
    /// </summary>
    public static class CommonUtils
    {
        /// <summary>
        /// The path with one directory separator at its end; a path that already ends in one is
        /// returned as it is.
        /// </summary>
        public static string IncludeTrailingPathDelimiter(string path)
        {
            if (path == null)
                throw new ArgumentNullException(nameof(path));

            if (path.EndsWith(Path.DirectorySeparatorChar.ToString()) || path.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
                return path;

            return path + Path.DirectorySeparatorChar;
        }
    

        /// <summary>
        /// The file's size in bytes, -1 where there is no such file.
        /// </summary>
        public static long GetFileSizeByName(string fileName)
        {
            return File.Exists(fileName) ? new FileInfo(fileName).Length : -1;
        }

        /// <summary>
        /// Reads a hexadecimal number (a leading "$" or "0x" allowed); false where the text is none.
        /// </summary>
        public static bool HexToUInt(string s, out uint value)
        {
            return uint.TryParse(StripHexPrefix(s), System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out value);
        }

        public static bool HexToUInt64(string s, out ulong value)
        {
            return ulong.TryParse(StripHexPrefix(s), System.Globalization.NumberStyles.AllowHexSpecifier, System.Globalization.CultureInfo.InvariantCulture, out value);
        }

        private static string StripHexPrefix(string s)
        {
            s = (s ?? "").Trim();
            if (s.StartsWith("$"))
                return s.Substring(1);
            return s.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? s.Substring(2) : s;
        }

        /// <summary>
        /// Reads a number written with a dot as its decimal separator, whatever the culture.
        /// </summary>
        public static bool TryStrToFloatDot(string s, out double value)
        {
            return double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
        }

        /// <summary>
        /// The number with the given decimals (dot separated), padded on the left to the width,
        /// as Pascal's Str(value:width:decimals) writes it.
        /// </summary>
        public static string StrW(double value, int width, int decimals)
        {
            return value.ToString("F" + decimals, System.Globalization.CultureInfo.InvariantCulture).PadLeft(width);
        }

        public static IEnumerable<T> GetAllEnums<T>() where T : struct, Enum
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        /// <summary>
        /// The length in one unit given in another (the host's internal unit is a ten-thousandth of
        /// a mil).
        /// </summary>
        public static double ConvertMeasureUnits(double value, Rt_Util.TMeasureUnit from, Rt_Util.TMeasureUnit to)
        {
            return value * MillimetresPer(from) / MillimetresPer(to);
        }

        private static double MillimetresPer(Rt_Util.TMeasureUnit unit)
        {
            switch (unit)
            {
                case Rt_Util.TMeasureUnit.cUnitMil: return 0.0254;
                case Rt_Util.TMeasureUnit.cUnitIN: return 25.4;
                case Rt_Util.TMeasureUnit.cUnitCM: return 10;
                case Rt_Util.TMeasureUnit.cUnitDXP: return 0.0254 / 10000;
                case Rt_Util.TMeasureUnit.cUnitM: return 1000;
                default: return 1;
            }
        }

        /// <summary>
        /// A new board object of the kind, made by the PCB server.
        /// </summary>
        public static RT_PCB.IPCB_Primitive PCBObjectFactory(this RT_PCB.IPCB_ServerInterface server, RT_PCB.TObjectId objectId)
        {
            return server.PCBObjectFactory(objectId, RT_PCB.TDimensionKind.eNoDimension, RT_PCB.TObjectCreationMode.eCreate_Default);
        }

        /// <summary>
        /// The index of the first text equal to the value (case ignored), -1 if there is none.
        /// </summary>
        public static int IndexOfIgnoreCase(IList<string> list, string value)
        {
            for (int i = 0; i < list.Count; i++)
                if (DXP.StringUtils.SameText(list[i], value))
                    return i;
            return -1;
        }

        /// <summary>
        /// Adds the item unless the list holds it already.
        /// </summary>
        public static void AddUnique<T>(List<T> list, T item)
        {
            if (!list.Contains(item))
                list.Add(item);
        }

        /// <summary>
        /// Whether the buffer holds the pattern's bytes from the index on.
        /// </summary>
        public static bool MemoryEquals(byte[] buffer, int index, byte[] pattern)
        {
            if (index < 0 || index + pattern.Length > buffer.Length)
                return false;
            for (int i = 0; i < pattern.Length; i++)
                if (buffer[index + i] != pattern[i])
                    return false;
            return true;
        }

        /// <summary>
        /// The text's one-byte characters followed by a terminating zero.
        /// </summary>
        public static byte[] ToTerminatedBytes(string s)
        {
            var bytes = new byte[s.Length + 1];
            System.Text.Encoding.GetEncoding(28591).GetBytes(s, 0, s.Length, bytes, 0);
            return bytes;
        }
    }
}
