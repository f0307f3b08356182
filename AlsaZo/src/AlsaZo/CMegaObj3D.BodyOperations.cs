/*
 * Provides the body operations of a 3D solid entity. The name and material are kept in fields of
 * the managed object; once the body has an id in the drawing, they are also written back with
 * ExChangeEntity. The position is the entity's ecs: it is read as a copy and changed through
 * ExChangeEntityReplaceEcs or ExChangeEntityApplyTransform. Geometry questions such as box,
 * volume, faces, lumps, cuts, traversal and tessellation go straight to Module1, with this body as
 * the first argument.
 */
using System.Runtime.InteropServices;

namespace AlsaZo
{
    /// <summary>
    /// The body operations. The position of a body is its ecs; the name is kept with the body. What
    /// needs the host's solid kernel hands on to it (Module1).
    /// </summary>
    public partial class CMegaObj3D
    {
        /// <summary>
        /// Local value of the body name. ReadBodyNameEx prefers the name of the stored entity
        /// whenever one can be fetched.
        /// </summary>
        private string m_strBodyName;

        /// <summary>
        /// Releases the managed hold on the body; the entity in the drawing stays.
        /// </summary>
        public void FreeObj3D()
        {
            // Only the managed handle and the free flag are cleared here; nothing is passed to the
            // host.
            this.m_bHdl = 0L;
            this.m_bRequiresFreeObj3D = false;
        }

        public CMat44 GetBodyTransform()
        {
            // Returns a clone, so changing the returned matrix does not move the body;
            // SetBodyTransform is the way to change it.
            return this.ecs.Clone();
        }

        public bool SetBodyTransform(CMat44 ecsNew)
        {
            // Hands the whole new ecs to the host exchange and returns whether that exchange
            // succeeded.
            return ExChangeEntityReplaceEcs(this, ecsNew);
        }

        /// <summary>
        /// Moves the body by ecsNew; 1 on success.
        /// </summary>
        public int ApplyBodyTransform(CMat44 trans)
        {
            return ExChangeEntityApplyTransform(this, trans) ? 1 : 0;
        }

        /// <summary>
        /// A new body in the drawing: this body moved by trans.
        /// </summary>
        public CMegaObj3D CopyBodyTransform(CMat44 trans)
        {
            // The copy starts as this body. Its ecs is this.ecs superposed with trans, and
            // CreateEntity(0u) adds it to the drawing. If that fails the result is null, and this
            // body is left untouched either way.
            CMegaObj3D copy = new CMegaObj3D(this);
            copy.ecs = CMat44.Superposition(this.ecs, trans);
            return copy.CreateEntity(0u) ? copy : null;
        }

        public string ReadBodyName()
        {
            return ReadBodyNameEx(BodyNameFlags.TopMost);
        }

        public bool WriteBodyName(string name)
        {
            return WriteBodyNameEx(name, BodyNameFlags.TopMost);
        }

        public string ReadBodyNameEx(BodyNameFlags flags)
        {
            // With an id, the name comes from the entity fetched by GetEntity, so a name already
            // written to the drawing is seen. Without an id, or when the fetch gives no
            // CMegaObj3D, the local field is used.
            CMegaObj3D stored = (this.id != 0 ? GetEntity(this.id) : null) as CMegaObj3D;
            return stored != null ? stored.m_strBodyName : this.m_strBodyName;
        }

        public bool WriteBodyNameEx(string name, BodyNameFlags flags)
        {
            // The field is set first. A body without an id reports success at once; otherwise the
            // result is that of writing the entity back.
            this.m_strBodyName = name;
            return this.id == 0 || ExChangeEntity(this);
        }

        /// <summary>
        /// The material number of the body (0: none).
        /// </summary>
        public bool WriteBodyMaterial(uint matNo)
        {
            this.m_uBodyMaterial = matNo;
            // Follows the same rule as WriteBodyNameEx: with id 0 the number is kept only locally
            // and true is returned.
            return this.id == 0 || ExChangeEntity(this);
        }

        public bool DelBodyMaterial()
        {
            // Material 0 stands for none, so deleting the material means writing 0.
            return WriteBodyMaterial(0);
        }

        /// <summary>
        /// Material number set by WriteBodyMaterial; it is 0 until one is written.
        /// </summary>
        private uint m_uBodyMaterial;

        // ---- the solid kernel --------------------------------------------------------------------

        public CBox3D GetBodyBox() { return Module1.BodyBox(this, false); }
        /// <summary>The exact bounding box; the kernel gives it as GetBodyBox.</summary>
        public CBox3D GetExactBodyBox(GetExactBodyBoxFlags flags) { return Module1.BodyBox(this, false); }
        /// <summary>
        /// Module1.Volume computes the volume and the centre of gravity together. This method keeps
        /// only the centre and GetBodyVol keeps only the volume, so asking for both runs the
        /// computation twice.
        /// </summary>
        public CPoint3D GetBodyGrav() { CPoint3D grav; Module1.Volume(this, out grav); return grav; }
        public CPoint3D GetCenterFromPoints() { return Module1.CenterFromPoints(this); }
        public double GetBodyVol() { CPoint3D grav; return Module1.Volume(this, out grav); }
        /// <summary>
        /// upper and plane are passed to Module1.CutPlane, and the body it returns is the result.
        /// </summary>
        public CMegaObj3D CutBodyPlane(bool upper, CMat44 plane) { return Module1.CutPlane(this, upper, plane); }
        public CAdf ToAdf() { return Module1.ToAdf(this); }
        public CVector3D PlaneNormal() { return Module1.PlaneNormal(this); }
        public int CountLumps() { return Module1.CountLumps(this); }
        public CMegaObj3D[] SplitBodies() { return Module1.SplitBodies(this); }
        public bool IsPlanarFace() { return Module1.IsPlanarFace(this); }
        public bool CleanBody() { return Module1.CleanBody(this); }
        public bool MergeOper(MergeOperFlags flags) { return Module1.MergeOper(this, flags); }
        /// <summary>
        /// The normal is taken at pkt on the face that subent names.
        /// </summary>
        public CVector3D FaceNormal(FaceNormalFlags flags, CPoint3D pkt, CSubEnt subent) { return Module1.FaceNormal(this, pkt, subent); }
        public CPolyPt[] SubFaceToPpt(CSubEnt subent) { return Module1.SubFaceToPpt(this, subent); }
        public CSubEnt FindFace(CPoint3D pkt) { return Module1.FindFace(this, pkt); }
        public void TraverseBody(TraverseBodyFlags flags, TraverseCallback func, object para) { Module1.TraverseBody(this, flags, func, para); }
        /// <summary>
        /// FirstFace and SecondFace differ only in the flag passed to EdgeFace: false here, true in
        /// SecondFace. Both hand func, para and the coedge subentCoEdge to EdgeFace.
        /// </summary>
        public void FirstFace(TraverseBodyFlags flags, TraverseCallback func, object para, CSubEnt subentCoEdge) { Module1.EdgeFace(this, false, flags, func, para, subentCoEdge); }
        public void SecondFace(TraverseBodyFlags flags, TraverseCallback func, object para, CSubEnt subentCoEdge) { Module1.EdgeFace(this, true, flags, func, para, subentCoEdge); }
        /// <summary>
        /// Tessellation output goes to cb together with objUserPara; stlSettings is passed through
        /// to the kernel unchanged.
        /// </summary>
        public void TesselateBody(TessalateCallback cb, CStlSettings stlSettings, object objUserPara) { Module1.TesselateBody(this, cb, stlSettings, objUserPara); }

        public static CMegaObj3D CreateSweepBody(CPolyPt[] ppt_path, CMat44 ecs_path, CPolyPt[] ppt_prof, CMat44 ecs_prof, bool rigid, bool is_solid)
        {
            // The path polyline and the profile polyline go to Module1.Sweep, each with its own
            // coordinate system.
            return Module1.Sweep(ppt_path, ecs_path, ppt_prof, ecs_prof);
        }

        internal static unsafe CMegaObj3D FinishBooleanOperation(_Obj3D* resUnmanaged, _Obj3D* toolUnmanaged, _Obj3D* blankUnmanaged, CMegaObj3D[] tools, CMegaObj3D blank, [MarshalAs(UnmanagedType.U1)] bool del_t, [MarshalAs(UnmanagedType.U1)] bool del_b)
        {
            return null;
        }
    }
}
