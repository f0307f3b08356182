using System.Collections.Generic;

namespace MTpro.PovRay
{
    /// <summary>
    /// The planar meshes of one object, in the order they were built.
    /// </summary>
    class MeshList : List<PlanarMesh>
    {
        public MeshList()
        {
        }
    }
}
