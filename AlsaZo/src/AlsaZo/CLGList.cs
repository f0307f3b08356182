/*
 * Wraps a native layer or group list handle and maps each tree step, lookup, insert, move, check
 * and delete onto one call to Module1.LG_ItemOp with a matching operation code. The native side
 * writes its error code into a static field that every instance shares, so methods returning
 * LG_ErrorCode read that field straight after their call. The handle stays in use until FreeList
 * or Dispose sets it to zero, after which Valid reports false.
 */
using System;

namespace AlsaZo
{
    public partial class CLGList : IDisposable
    {
        /// <summary>
        /// One operation on the host's layer or group tree; the error goes to LastError.
        /// </summary>
        internal CLGItem LG_ItemOp(CLGItem item, CLGItem item2, CLayGrpDta data, LGOP_Code op, int n)
        {
            // The handle and the shared error field go by ref to the native call, so its error
            // code lands in lastError.
            CLGItem ret = Module1.LG_ItemOp(this.lst, item, item2, data, op, n, ref CLGList.lastError);
            // Keeps this instance reachable until the native call has returned, so it is not
            // collected while its handle is in use.
            GC.KeepAlive(this);
            return ret;
        }

        internal void FreeList()
        {
            // A zero handle means no list, so a second call skips the native free and only stores
            // zero again.
            if (this.lst != 0u) Module1.LG_FreeList(this.lst);
            this.lst = 0u;
        }

        /// <summary>
        /// Native list handle, where zero means none.
        /// </summary>
        internal uint lst;
        /// <summary>
        /// Static, so the value reflects the latest call made through any instance.
        /// </summary>
        static LG_ErrorCode lastError;

        public static LG_ErrorCode LastError
        {
            get
            {
                return CLGList.lastError;
            }
            set
            {
                CLGList.lastError = value;
            }
        }

        public bool Valid()
        {
            // Any nonzero handle counts as valid, because only a zero handle marks a missing list.
            return this.lst > 0u;
        }

        void ReleaseList()
        {
            this.FreeList();
        }

        public CLGItem LinearNext(CLGItem item, CLayGrpDta data)
        {
            return this.LG_ItemOp(item, null, data, LGOP_Code.LGOP_LinearNext, 0);
        }

        public CLGItem GetNext(CLGItem item, CLayGrpDta data)
        {
            return this.LG_ItemOp(item, null, data, LGOP_Code.LGOP_GetNext, 0);
        }

        public CLGItem GetChild(CLGItem item, CLayGrpDta data)
        {
            return this.LG_ItemOp(item, null, data, LGOP_Code.LGOP_GetChild, 0);
        }

        public CLGItem GetPrev(CLGItem item, CLayGrpDta data)
        {
            return this.LG_ItemOp(item, null, data, LGOP_Code.LGOP_GetPrev, 0);
        }

        public CLGItem GetParent(CLGItem item, CLayGrpDta data)
        {
            return this.LG_ItemOp(item, null, data, LGOP_Code.LGOP_GetParent, 0);
        }

        public CLGItem VisibleNext(CLGItem item, CLayGrpDta data)
        {
            return this.LG_ItemOp(item, null, data, LGOP_Code.LGOP_VisibleNext, 0);
        }

        public CLGItem LastChild(CLGItem item, CLayGrpDta data)
        {
            return this.LG_ItemOp(item, null, data, LGOP_Code.LGOP_LastChild, 0);
        }

        public CLGItem FindNum(int n, CLayGrpDta data)
        {
            // With no start item given, the search begins at the root item from CMegaInterface.
            CLGItem root = CMegaInterface.LGITEM_Root();
            return this.LG_ItemOp(root, null, data, LGOP_Code.LGOP_FindNum, n);
        }

        public CLGItem FindNum(int n, CLGItem itemStart, CLayGrpDta data)
        {
            return this.LG_ItemOp(itemStart, null, data, LGOP_Code.LGOP_FindNum, n);
        }

        public CLGItem FindVisi(int n, CLGItem itemStart, CLayGrpDta data)
        {
            return this.LG_ItemOp(itemStart, null, data, LGOP_Code.LGOP_FindVisi, n);
        }

        public CLGItem FindIndex(int n, CLGItem itemStart, CLayGrpDta data)
        {
            return this.LG_ItemOp(itemStart, null, data, LGOP_Code.LGOP_FindIndex, n);
        }

        public LG_ErrorCode GetData(CLGItem item, CLayGrpDta data)
        {
            // The returned item is dropped, and the result is the error code left in the shared
            // field.
            this.LG_ItemOp(item, null, data, LGOP_Code.LGOP_GetData, 0);
            return CLGList.lastError;
        }

        public LG_ErrorCode SetData(CLGItem item, CLayGrpDta data)
        {
            this.LG_ItemOp(item, null, data, LGOP_Code.LGOP_SetData, 0);
            return CLGList.lastError;
        }

        public CLGItem InsAsChild(CLGItem item, CLayGrpDta data)
        {
            return this.LG_ItemOp(item, null, data, LGOP_Code.LGOP_Ins_AsChild, 0);
        }

        public CLGItem InsAsNext(CLGItem item, CLayGrpDta data)
        {
            return this.LG_ItemOp(item, null, data, LGOP_Code.LGOP_Ins_AsNext, 0);
        }

        public LG_ErrorCode MoveAsChild(CLGItem itemParent, CLGItem item)
        {
            // The destination goes in the first slot and the moved item in the second, with no
            // data object.
            this.LG_ItemOp(itemParent, item, null, LGOP_Code.LGOP_Mov_AsChild, 0);
            return CLGList.lastError;
        }

        public LG_ErrorCode MoveAsNext(CLGItem itemDest, CLGItem item)
        {
            this.LG_ItemOp(itemDest, item, null, LGOP_Code.LGOP_Mov_AsNext, 0);
            return CLGList.lastError;
        }

        public LG_ErrorCode CheckAsChild(CLGItem itemParent, CLGItem item)
        {
            // Cleared first, so an error left by an earlier call is not reported as this check's
            // result.
            CLGList.lastError = LG_ErrorCode.NoError;
            this.LG_ItemOp(itemParent, item, null, LGOP_Code.LGOP_Chk_AsChild, 0);
            return CLGList.lastError;
        }

        public LG_ErrorCode CheckAsNext(CLGItem itemDest, CLGItem item)
        {
            // Same reset as CheckAsChild, for the sibling position.
            CLGList.lastError = LG_ErrorCode.NoError;
            this.LG_ItemOp(itemDest, item, null, LGOP_Code.LGOP_Chk_AsNext, 0);
            return CLGList.lastError;
        }

        public void Delete(CLGItem item)
        {
            // No result is returned, so callers read LastError to learn the outcome.
            this.LG_ItemOp(item, null, null, LGOP_Code.LGOP_Delete, 0);
        }

        public bool ReplaceLayerList()
        {
            // The handle fills the layer slot and zero fills the group slot; a nonzero native
            // result becomes true.
            int result = Module1.LG_Replace(this.lst, 0u, 0);
            GC.KeepAlive(this);
            return result != 0;
        }

        public bool ReplaceGroupList()
        {
            // Mirrors ReplaceLayerList with the handle in the group slot.
            int result = Module1.LG_Replace(0u, this.lst, 0);
            GC.KeepAlive(this);
            return result != 0;
        }

        public LG_ErrorCode GetLastError()
        {
            return CLGList.lastError;
        }

        public void ResetLastError()
        {
            CLGList.lastError = LG_ErrorCode.NoError;
        }

        protected virtual void Dispose(bool disposing)
        {
            // The list is released only on an explicit Dispose, while Dispose(false) releases
            // nothing.
            if (disposing)
                this.ReleaseList();
        }

        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit Dispose, finalization is skipped for this instance.
            GC.SuppressFinalize(this);
        }
    }
}
