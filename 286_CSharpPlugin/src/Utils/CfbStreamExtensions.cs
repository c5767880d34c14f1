using System.IO;
using OpenMcdf;

namespace CSharpPlugin.Utils
{
    /// <summary>
    /// A compound file stream's whole content (what OpenMcdf 2's CFStream.GetData gave; the served
    /// OpenMcdf 3 reads its streams as Streams).
    /// </summary>
    internal static class CfbStreamExtensions
    {
        public static byte[] GetData(this CfbStream stream)
        {
            var data = new byte[stream.Length];
            stream.Position = 0;
            var read = 0;
            while (read < data.Length)
            {
                var n = stream.Read(data, read, data.Length - read);
                if (n == 0)
                {
                    break;
                }
                read += n;
            }
            return data;
        }
    }
}
