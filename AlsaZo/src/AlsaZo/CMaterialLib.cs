/*
 * Wraps a native material library handle: ReadMatLib obtains the handle and material count from
 * Module1, the instance methods pass that handle with an index to Module1 functions, and
 * FreeMatLib or Dispose releases it. The handle and count are shared state that stay zero until a
 * successful read and are reset to zero on release. String arguments go through Module1.xi to get
 * char pointers, each handed to Module1.delete once the native call has returned.
 */
using System;
using System.Runtime.InteropServices;

namespace AlsaZo
{
    public partial class CMaterialLib : object, System.IDisposable
    {
        /// <summary>
        /// Reads a material library file; null when it cannot be read.
        /// </summary>
        public static CMaterialLib ReadMatLib(string fname)
        {
            uint cnt;
            ulong handle = Module1.ReadMatLib(fname, out cnt);
            // A zero handle is the failure signal, so no wrapper is built and the count written to
            // cnt is discarded.
            if (handle == 0) return null;
            CMaterialLib lib = new CMaterialLib();
            lib.m_material = handle;
            lib.m_iCnt = cnt;
            return lib;
        }

        public string MaterialName(uint idx)
        {
            // Indexes at or past the count return null without a native call, e.g. with three
            // materials idx 3 gives null.
            return idx < this.m_iCnt ? Module1.MaterialName(this.m_material, idx) : null;
        }

        // Instance Fields
        private ulong m_material;
        internal uint m_iCnt;

        // Constructors
        internal CMaterialLib()
        {
            this.m_material = 0L;
            this.m_iCnt = 0u;
            return;
        }

        // Instance Methods
        internal ulong material
        {
            get
            {
                return this.m_material;
            }
            set
            {
                this.m_material = value;
            }
        }

        /// <summary>
        /// Because FreeMatLib zeroes the handle, Dispose after an explicit FreeMatLib skips a
        /// second native release.
        /// </summary>
        private void ReleaseIfAllocated()
        {
            if (this.m_material != 0L)
            {
                this.FreeMatLib();
            }
            return;
        }

        public uint cnt
        {
            get
            {
                return this.m_iCnt;
            }
        }

        public void FreeMatLib()
        {
            // The count is passed along with the handle, then both are cleared so the instance
            // reads as empty afterwards.
            Module1.FreeMatLib(this.m_material, this.m_iCnt);
            this.m_material = 0L;
            this.m_iCnt = 0u;
            return;
        }

        public uint SelectMaterial(string matName)
        {
            // Linear scan by name with ordinal string equality; with duplicate names the lowest
            // index wins.
            for (uint index = 0u; index < this.m_iCnt; index++)
            {
                if (this.MaterialName(index) == matName)
                {
                    uint result1 = Module1.SelectMaterial(this.m_material, index);
                    // Keeps this instance reachable until the native call has returned, since only
                    // the raw handle is passed in.
                    System.GC.KeepAlive(this);
                    return result1;
                }
            }
            // Zero is returned when no name matches, including for an empty library.
            return 0u;
        }

        public uint SelectMaterial(uint idx)
        {
            uint result1 = Module1.SelectMaterial(this.m_material, idx);
            System.GC.KeepAlive(this);
            return result1;
        }

        public int DoMaterialDlg(uint idx)
        {
            uint count = this.m_iCnt;
            // The dialog call receives the current count alongside the index, so it sees the same
            // bound MaterialName uses.
            int result1 = Module1.DoMaterialDlg(this.m_material, idx, count);
            System.GC.KeepAlive(this);
            return result1;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool WriteMaterialBitmap(uint idx, string fname)
        {
            char* fnamePtr = Module1.xi(fname);
            int result;
            // Any nonzero native result counts as success; the pointer is released before the bool
            // is returned either way.
            if (Module1.WriteMaterialBitmap(this.m_material, idx, fnamePtr) == 0)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            Module1.delete(fnamePtr);
            return result != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool GetTextureProperties(uint idx, string fname, string imgfile, GetTexturePropertiesFlags flags)
        {
            char* fnamePtr = Module1.xi(fname);
            char* imgfilePtr = Module1.xi(imgfile);
            int result;
            // The ID argument is null here, so the lookup relies on the handle and index.
            if (Module1.GetTextureProperties(this.m_material, idx, null, fnamePtr, imgfilePtr, (uint)flags) == 0)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            Module1.delete(fnamePtr);
            Module1.delete(imgfilePtr);
            return result != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool GetTexturePropertiesByID(string szID, string fname, string imgfile, GetTexturePropertiesFlags flags)
        {
            char* fnamePtr = Module1.xi(fname);
            char* imgfilePtr = Module1.xi(imgfile);
            char* idPtr = Module1.xi(szID);
            int result;
            // Passes a zero handle and index with the ID pointer, so no loaded library is needed;
            // all three pointers are released afterwards.
            if (Module1.GetTextureProperties(0ul, 0u, idPtr, fnamePtr, imgfilePtr, (uint)flags) == 0)
            {
                result = 0;
            }
            else
            {
                result = 1;
            }
            Module1.delete(fnamePtr);
            Module1.delete(imgfilePtr);
            Module1.delete(idPtr);
            return result != 0;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false nothing is released.
            if (disposing)
            {
                this.ReleaseIfAllocated();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
            return;
        }
    }
}
