/*
 * Holds a 3D point and drawing fields for an inverted-draw object, and on disposal records
 * "EndDrawInvObj" through Module1.Record via Dispose, Dispose(bool), ReleaseResources and
 * CallableDispose.
 */
using System;

namespace AlsaZo
{
    public partial class CDrawInvObj : IDisposable
    {
        /// <summary>
        /// Ends the inverted drawing of this object (the host removes what it drew).
        /// </summary>
        internal void CallableDispose()
        {
            Module1.Record("EndDrawInvObj");
        }

        private CPoint3D m_pnt;

        internal long ptr;

        internal uint i;

        internal long padMousePoint;

        internal short stl;

        internal int rgb;

        internal short wid;

        internal bool m_bDisposed = true;

        public CPoint3D pnt
        {
            get
            {
                return m_pnt;
            }
            set
            {
                m_pnt = value;
            }
        }

        public CDrawInvObj()
        {
            // Starts pnt as a new point, so the getter returns a non-null value until a caller
            // assigns one.
            m_pnt = new CPoint3D();
        }

        private void ReleaseResources()
        {
            this.CallableDispose();
        }

        /// <summary>
        /// Only a true argument reaches ReleaseResources; a false one records nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.ReleaseResources();
            }
        }

        public void Dispose()
        {
            // No flag is checked, so each call to Dispose writes another record.
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
