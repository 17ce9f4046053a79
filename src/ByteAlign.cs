namespace DecMECMesh
{
    public class ByteAlign
    {
        // Given n, round it up to the next multiple of 16.
        public static int To16Bytes(int n)
        {
            // Examples: 17 gives 32, 16 stays 16, and 0 stays 0.
            return (n + 15) & ~(16 - 1);
        }
    }
}
