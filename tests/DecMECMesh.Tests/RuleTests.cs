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
        [InlineData(0x8000, -0f)]
        [InlineData(0x3C00, 1f)]
        [InlineData(0xC100, -2.5f)]
        [InlineData(0x3555, 0.33325195f)]
        [InlineData(0x7BFF, 65504f)]
        [InlineData(0x0400, 6.1035156e-05f)]
        [InlineData(0x7C00, float.PositiveInfinity)]
        [InlineData(0xFC00, float.NegativeInfinity)]
        public void HalfFloatsAreReadLittleEndian(int half, float expected)
        {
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
        [InlineData(1, 16)]
        [InlineData(16, 16)]
        [InlineData(17, 32)]
        [InlineData(188, 192)]
        public void LevelsAreAlignedTo16Bytes(int n, int expected)
        {
            Assert.Equal(expected, ByteAlign.To16Bytes(n));
        }
    }
}
