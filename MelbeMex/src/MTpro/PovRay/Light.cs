using AlsaZo;

namespace MTpro.PovRay
{
    /// <summary>
    /// A point light of the scene.
    /// </summary>
    class Light
    {
        private CVector3D position = new CVector3D(0, 0, 0);

        public void setPosition(CVector3D position) { this.position = position; }
        public CVector3D getPosition() { return position; }
    }

    class LightList : System.Collections.Generic.List<Light>
    {
    }
}
