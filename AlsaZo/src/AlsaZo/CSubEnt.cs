/*
 * Wraps a host handle to a sub-entity and routes attribute, colour and material writes and
 * deletes, attribute reads, id lookup, duplication and freeing to Module1. A handle passed into a
 * constructor is not owned. DuplicateSubent marks its new handle as owned, and FreeSubent releases
 * only owned handles.
 */
using System.Runtime.ConstrainedExecution;

namespace AlsaZo
{
    public class CSubEnt
    {
        // Attributes, colour and material of a face, kept by the host for the face's handle.
        public bool WriteSubAttr(string name, string value) { return Module1.SubAttr(m_handle, name, SubAttrType.Str, value); }
        public bool WriteSubAttr(string name, int value) { return Module1.SubAttr(m_handle, name, SubAttrType.Int, value); }
        public bool WriteSubAttr(string name, double value) { return Module1.SubAttr(m_handle, name, SubAttrType.Dbl, value); }
        /// <summary>
        /// Deletion is signalled by passing null as the value; the colour and material deletes
        /// below do the same with their own types.
        /// </summary>
        public bool DelSubAttr(string name) { return Module1.SubAttr(m_handle, name, SubAttrType.Str, null); }
        public bool WriteSubColour(System.Drawing.Color col) { return Module1.SubAttr(m_handle, "", SubAttrType.Col, col); }
        public bool DelSubColour() { return Module1.SubAttr(m_handle, "", SubAttrType.Col, null); }
        public bool WriteSubMaterial(uint matNo) { return Module1.SubAttr(m_handle, "", SubAttrType.GlMat, matNo); }
        public bool DelSubMaterial() { return Module1.SubAttr(m_handle, "", SubAttrType.GlMat, null); }

        /// <summary>
        /// Calls func once for each attribute the host returns and stops as soon as it answers
        /// BreakLoop; an empty list calls it zero times.
        /// </summary>
        public void ReadSubAttr(ReadSubAttrCallback func, object objPara)
        {
            foreach (CSubAttr attr in Module1.SubAttrs(m_handle))
                if (func(attr, objPara) == CB_Return.BreakLoop) break;
        }

        /// <summary>
        /// Wraps an existing handle without taking ownership, so FreeSubent will not release it.
        /// </summary>
        internal CSubEnt(uint handle)
        {
            m_handle = handle;
            m_requiresFree = false;
        }

        /// <summary>
        /// Starts with handle 0 and no ownership until Handle is assigned.
        /// </summary>
        internal CSubEnt()
        {
            m_handle = 0U;
            m_requiresFree = false;
        }

        internal uint Handle
        {
            get
            {
                return this.m_handle;
            }
            set
            {
                this.m_handle = value;
            }
        }

        private bool RequiresFree
        {
            get
            {
                return this.m_requiresFree;
            }
            set
            {
                this.m_requiresFree = value;
            }
        }
        public uint GetSubentID()
        {
            uint subentID = Module1.GetSubentID(this.m_handle);
            // Keeps this object reachable until the host call has returned.
            System.GC.KeepAlive(this);
            return subentID;
        }

        /// <summary>
        /// The duplicate owns its handle (RequiresFree true), so the caller must call FreeSubent on
        /// it to release the host copy.
        /// </summary>
        public CSubEnt DuplicateSubent()
        {
            return (new CSubEnt(Module1.DuplicateSubent(this.m_handle))
            {
                RequiresFree = true
            });
        }

        /// <summary>
        /// Returns false for a handle it does not own. Otherwise it frees the handle and clears
        /// ownership whatever the host returns, so a second call returns false without reaching the
        /// host.
        /// </summary>
        public bool FreeSubent()
        {
            bool result;
            if (!this.m_requiresFree)
            {
                result = false;
            }
            else
            {
                result = (Module1.FreeSubent(this.m_handle) != 0);
                this.m_requiresFree = false;
            }
            return result;
        }

        private uint m_handle;

        private bool m_requiresFree;
    }
}
