/*
 * Converts a two-byte IEEE half-precision value into a float by handling the zero and infinity
 * codes first and then rebuilding the sign, exponent and fraction as single-precision bits.
 */
using System;

namespace DecMECMesh
{
    public class HalfFloatUtility
    {
        public static float ToFloat(byte[] value, int startIndex)
        {
            // Little-endian: the byte at startIndex is the low byte.
            int h = value[startIndex] | value[startIndex + 1] << 8;

            if (h == 0) return 0.0f;                         // positive zero
            if (h == (1 << 15)) return -(0.0f);               // negative zero

            if (h == 31744) return float.PositiveInfinity;   // positive infinity
            if (h == 64512) return float.NegativeInfinity;   // negative infinity

            int s = ((h & 32768) == 0) ? 0 : 1; // sign bit.
            int e = (h >> 10) & 31;
            int f = h & 1023;
            // A zero exponent means subnormal: for example, f = 1 gives 2^-24.
            if (e == 0) return (s == 0 ? f : -f) / 16777216f; // subnormal: f * 2^-24
            if (e == 31) return float.NaN;                     // the infinities returned above
            // Rebias the exponent from 15 to 127: 0x3C00 has e = 15, which becomes 127, so the
            // result is 1.0f.
            e = e - 15 + 127;

            // Shifting by 13 widens the 10-bit fraction into the 23-bit float mantissa.
            byte[] bytes = BitConverter.GetBytes((f << 13) | (e << 23) | (s << 31));

            return BitConverter.ToSingle(bytes, 0);
        }


    }
}
