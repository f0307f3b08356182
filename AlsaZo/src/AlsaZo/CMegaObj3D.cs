/*
 * Managed wrapper for a 3D body entity, holding a body handle, flags, and a marker for whether
 * host-side body data must be freed. Both constructors run PseudoConstructor first, which loads
 * default MT_OBJ3D attributes, and the copy constructor then overwrites handle, flags, attributes,
 * id, visibility, application data and coordinate system from the source. Dispose releases the
 * body before base disposal. Several public methods forward to overloads with this instance, swap
 * the coordinate system in temporarily, or create an entity and then free the managed body.
 */
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;

namespace AlsaZo
{
    public partial class CMegaObj3D : CMegaEntity
    {
        /// <summary>
        /// Asks the base helper for an unmanaged block sized for CUnmanagedObj3D.
        /// </summary>
        internal override unsafe CMegaUnmanaged* MakeMegaCadData()
        {
            return MakeMegaCadData(sizeof(CUnmanagedObj3D));
        }

        /// <summary>
        /// Lets corrupted-state exceptions raised in host code reach this method's finally
        /// handling. When disposing, base.Dispose(true) runs in finally even if ReleaseBody throws,
        /// and the early return keeps base.Dispose(false) for the non-disposing path only. Each
        /// path therefore calls the base exactly once.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseBody();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }

        private void ReleaseBody()
        {
            FreeObj3D();
        }

        /// <summary>
        /// Puts the instance in a known start state: handle 0, flags 0, no free required, default
        /// attributes. The copy constructor depends on running this first so its assignments land
        /// on initialised attributes.
        /// </summary>
        private void PseudoConstructor()
        {
            this.m_bHdl = 0L;
            this.m_flags = 0U;
            this.m_bRequiresFreeObj3D = false;
            attr = new CMegaAttributes();
            attr.ReadDefaultAttributes(MegaType.MT_OBJ3D);
            this.type = MegaType.MT_OBJ3D;
        }

        internal CMegaObj3D(CMegaObj3D other)
        {
            bool constructed = false;
            try
            {
                PseudoConstructor();
                // The handle value and free flag are copied as-is, so both objects hold the same
                // body handle afterwards.
                this.m_bHdl = other.m_bHdl;
                this.m_flags = other.m_flags;
                this.m_bRequiresFreeObj3D = other.m_bRequiresFreeObj3D;
                attr.AssignFrom(other.attr);
                id = other.id;
                this.m_bIsInvisible = other.m_bIsInvisible;
                // Application data is copied only when the source has some; otherwise the new
                // object keeps its own.
                if (other.appl != null)
                {
                    appl.AssignFrom(other.appl);
                }
                // Copies into the existing ecs, whereas CompleteCopy replaces dst.ecs with a Clone
                // of the source's.
                this.ecs.AssignFrom(other.ecs);
                constructed = true;
            }
            finally
            {
                // If any step threw, constructed stays false and the base releases what it had set
                // up before the exception propagates.
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        internal CMegaObj3D()
        {
            bool constructed = false;
            try
            {
                PseudoConstructor();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    base.Dispose(true);
                }
            }
        }

        public bool ExChangeEntity()
        {
            return ExChangeEntity(this);
        }

        public override bool ExChangeEntityApplyTransform(CMat44 trans)
        {
            return ExChangeEntityApplyTransform(this, trans);
        }

        public override bool ExChangeEntityReplaceEcs(CMat44 ecsNew)
        {
            return ExChangeEntityReplaceEcs(this, ecsNew);
        }

        /// <summary>
        /// Temporarily installs the given coordinate system, measures the body, then puts the
        /// previous one back. For example, passing a rotated matrix returns the box as seen in that
        /// frame while this.ecs is unchanged afterwards.
        /// </summary>
        public CBox3D GetBodyBox(CMat44 ecs)
        {
            CMat44 ecsOld = this.ecs;
            this.ecs = ecs;
            CBox3D bodyBox = this.GetBodyBox();
            this.ecs = ecsOld;
            return bodyBox;
        }

        public long bHdl
        {
            get
            {
                return m_bHdl;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public string BodyName
        {
            get
            {
                return ReadBodyNameEx(BodyNameFlags.TopMost);
            }
            set
            {
                WriteBodyNameEx(value, BodyNameFlags.TopMost);
            }
        }

        /// <summary>
        /// Creates the entity after idPrev, frees the managed-side body, and returns the id that
        /// creation assigned. The parameterless overload passes 0U.
        /// </summary>
        public uint CreateAndDispose(uint idPrev)
        {
            CreateEntity(idPrev);
            FreeObj3D();
            return this.id;
        }

        public uint CreateAndDispose()
        {
            CreateEntity(0U);
            FreeObj3D();
            return this.id;
        }

        /// <summary>
        /// Calls the one-sided overload twice: index 0 holds the result for false and index 1 the
        /// result for true.
        /// </summary>
        public CMegaObj3D[] CutBodyPlane(CMat44 plane)
        {
            CMegaObj3D[] halves = new CMegaObj3D[2];
            halves[0] = CutBodyPlane(false, plane);
            halves[1] = CutBodyPlane(true, plane);
            return halves;
        }

        public void TraverseBody(TraverseBodyFlags flags, TraverseCallback func)
        {
            TraverseBody(flags, func, null);
        }

        /// <summary>
        /// AdfToBody and AdfToSheet share Module1.acd and differ only in the flag: false here, true
        /// for a sheet.
        /// </summary>
        public static CMegaObj3D AdfToBody(CAdf adf)
        {
            return Module1.acd(adf, false);
        }

        public static CMegaObj3D AdfToSheet(CAdf adf)
        {
            return Module1.acd(adf, true);
        }

        /// <summary>
        /// Wraps the single tool in a one-element array and forwards to the multi-tool overload.
        /// </summary>
        internal static unsafe CMegaObj3D FinishBooleanOperation(_Obj3D* resUnmanaged, _Obj3D* toolUnmanaged, _Obj3D* blankUnmanaged, CMegaObj3D tool, CMegaObj3D blank, [MarshalAs(UnmanagedType.U1)] bool del_t, [MarshalAs(UnmanagedType.U1)] bool del_b)
        {
            CMegaObj3D[] tools = new CMegaObj3D[]{tool};
            return FinishBooleanOperation(resUnmanaged, toolUnmanaged, blankUnmanaged, tools, blank, del_t, del_b);
        }

        /// <summary>
        /// Same field copy as the copy constructor, but onto an existing destination and with ecs
        /// replaced by a clone.
        /// </summary>
        private static void CompleteCopy(CMegaObj3D dst, CMegaObj3D src)
        {
            dst.m_bHdl = src.m_bHdl;
            dst.m_flags = src.m_flags;
            dst.m_bRequiresFreeObj3D = src.m_bRequiresFreeObj3D;
            dst.attr.AssignFrom(src.attr);
            dst.id = src.id;
            dst.m_bIsInvisible = src.m_bIsInvisible;
            if (src.appl != null)
            {
                dst.appl.AssignFrom(src.appl);
            }
            dst.ecs = src.ecs.Clone();
        }

        /// <summary>
        /// Starts at 0 from PseudoConstructor and is readable publicly through bHdl.
        /// </summary>
        internal long m_bHdl;

        internal uint m_flags;

        internal bool m_bRequiresFreeObj3D;
    }
}
