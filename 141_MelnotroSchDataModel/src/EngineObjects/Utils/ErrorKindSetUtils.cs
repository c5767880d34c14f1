/*
 * Computes the set difference of two TErrorKindSet values by combining their raw bytes.
 */
using RT_Workspace;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    /// <summary>
    /// Helper methods for creating a <see cref="TErrorKindSet"/>
    /// </summary>
    /// <remarks>https://github.com/dotnet/runtime/issues/75196#issuecomment-1571710733</remarks>
    public static class ErrorKindSetUtils
    {
        /// <summary>
        /// Subtracts and returns the subtracted result.
        /// </summary>
        public static TErrorKindSet Subtract(this TErrorKindSet value, TErrorKindSet other)
        {
            var valueRawData = value.RawData;
            var otherRawData = other.RawData;

            // The result has the length of value; if the two byte arrays differ in length, the
            // loop is skipped and every result byte stays zero.
            byte[] result = new byte[valueRawData.Length];
            if (valueRawData.Length == otherRawData.Length)
            {
                for (int i = 0; i < valueRawData.Length; i++)
                {
                    // Keeps bits that are set in value and clear in other: 0b1011 & ~0b0110 gives
                    // 0b1001.
                    result[i] = (byte)(valueRawData[i] & ~otherRawData[i]);
                }
            }

            return new TErrorKindSet { RawData = result };
        }
    }
}
