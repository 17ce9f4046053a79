/*
 * Pairs a vertex attribute type code with its byte offset in a vertex record.
 */
namespace DecMECMesh
{
    public class VertexFormat
    {
        public int w0;
        public int w2;

        public override string ToString()
        {
            return string.Format("type: {0,4},offset: {1,3} ({2})", w0, w2, (Vert)w0);
        }
    }
}
