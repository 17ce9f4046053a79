// Stand-in for SlimDX, which no registry here serves: only the Vector4 that FileHeader builds.
namespace SlimDX
{
    public struct Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Vector4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
    }
}
