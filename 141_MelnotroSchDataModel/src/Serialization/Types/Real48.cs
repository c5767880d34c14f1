namespace Melnotro.Sch.DataModel.Serialization.Types;

/// <summary>
/// Pascal's six-byte Real (Real48) as the old binary files store it: byte 0 the exponent biased
/// by 129 (0 for zero), bytes 1 to 5 the fraction after an implied leading 1, least significant
/// first, the top bit of byte 5 the sign.
/// </summary>
public static class Real48
{
    public static byte[] ToPascalBytes(double value)
    {
        var bytes = new byte[6];
        if (value == 0 || double.IsNaN(value) || double.IsInfinity(value))
        {
            return bytes;
        }

        bool negative = value < 0;
        double magnitude = System.Math.Abs(value);
        int exponent = (int)System.Math.Floor(System.Math.Log(magnitude, 2));
        double fraction = magnitude / System.Math.Pow(2, exponent);
        if (fraction >= 2)
        {
            fraction /= 2;
            exponent++;
        }
        else if (fraction < 1)
        {
            fraction *= 2;
            exponent--;
        }

        if (exponent + 129 <= 0)
        {
            return bytes;
        }

        ulong mantissa = (ulong)System.Math.Round((fraction - 1) * (1L << 39));
        if (mantissa >= 1UL << 39)
        {
            mantissa = 0;
            exponent++;
        }

        bytes[0] = (byte)System.Math.Min(exponent + 129, 255);
        for (int i = 1; i <= 5; i++)
        {
            bytes[i] = (byte)(mantissa >> (8 * (i - 1)));
        }

        if (negative)
        {
            bytes[5] |= 0x80;
        }

        return bytes;
    }

    public static double FromPascalBytes(byte[] bytes)
    {
        if (bytes == null || bytes.Length < 6 || bytes[0] == 0)
        {
            return 0;
        }

        ulong mantissa = 0;
        for (int i = 5; i >= 1; i--)
        {
            mantissa = (mantissa << 8) | bytes[i];
        }

        bool negative = (mantissa & (1UL << 39)) != 0;
        mantissa &= (1UL << 39) - 1;
        double value = (1 + mantissa / (double)(1L << 39)) * System.Math.Pow(2, bytes[0] - 129);
        return negative ? -value : value;
    }
}
