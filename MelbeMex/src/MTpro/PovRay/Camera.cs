using AlsaZo;

namespace MTpro.PovRay
{
    /// <summary>
    /// Scene camera: position, the point looked at and the up direction; right is worked out from
    /// them. The field of view is in radians.
    /// </summary>
    class Camera
    {
        private CVector3D position = new CVector3D(0, 0, 0);
        private CVector3D target = new CVector3D(0, 0, -1);
        private CVector3D up = new CVector3D(0, 1, 0);
        private double fov = System.Math.PI / 4;
        private string name = "";

        public void set(CVector3D position, CVector3D target, CVector3D up)
        {
            this.position = position.Clone();
            this.target = target.Clone();
            this.up = up.Clone();
            this.up.Normalize();
        }

        public void setName(string name) { this.name = name; }
        public string getName() { return name; }
        public CVector3D getPosition() { return position; }
        public CVector3D getTarget() { return target; }
        public CVector3D getUp() { return up; }
        public double getFov() { return fov; }

        /// <summary>
        /// Unit vector across the view: the viewing direction crossed with up.
        /// </summary>
        public CVector3D getRight()
        {
            CVector3D right = (target - position) * up;
            right.Normalize();
            return right;
        }
    }

    class CameraList : System.Collections.Generic.List<Camera>
    {
    }
}
