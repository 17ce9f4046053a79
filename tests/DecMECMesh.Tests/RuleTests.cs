/*
 * Checks the low-level decoding helpers directly: half floats read little-endian from a byte
 * offset, including signed zero and both infinities, and level sizes rounded up to 16 bytes.
 */
using Xunit;

namespace DecMECMesh.Tests
{
    /// <summary>
    /// The decoding rules the conversions rest on, where the job tests' values would not catch a fault.
    /// </summary>
    public class RuleTests
    {
        [Theory]
        [InlineData(0x0000, 0f)]
        [InlineData(0xC155, -2.6660156f)]
        [InlineData(0x7C00, float.PositiveInfinity)]
        [InlineData(0xFC00, float.NegativeInfinity)]
        public void HalfFloatsAreReadLittleEndian(int half, float expected)
        {
            // The leading 0xEE byte checks that the offset is honoured, and the low byte comes
            // first.
            var bytes = new byte[] { 0xEE, (byte)half, (byte)(half >> 8) };
            Assert.Equal(expected, HalfFloatUtility.ToFloat(bytes, 1));
        }

        [Fact]
        public void NegativeZeroKeepsItsSign()
        {
            Assert.True(float.IsNegativeInfinity(1 / HalfFloatUtility.ToFloat(new byte[] { 0x00, 0x80 }, 0)));
        }

        [Theory]
        [InlineData(0, 0)]
        [InlineData(16, 16)]
        [InlineData(17, 32)]
        public void LevelsAreAlignedTo16Bytes(int n, int expected)
        {
            // 16 stays 16 and 17 rounds up to 32.
            Assert.Equal(expected, ByteAlign.To16Bytes(n));
        }
    }
}
