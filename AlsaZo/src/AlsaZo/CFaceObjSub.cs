/*
 * Groups a 3D object, a traversal object, a sub-entity and a numeric id into one mutable value.
 * The properties are independent get/set pairs, and nothing here checks that the sub-entity or id
 * belongs to the object.
 */
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

namespace AlsaZo
{
    public class CFaceObjSub
    {
        private CMegaObj3D m_obj;
        private CTraverseObject m_trv;
        private CSubEnt m_sub;
        /// <summary>
        /// Defaults to 0 until set.
        /// </summary>
        private uint m_id;
        public CMegaObj3D obj
        {
            get
            {
                return this.m_obj;
            }
            set
            {
                this.m_obj = value;
            }
        }
        public CTraverseObject trv
        {
            get
            {
                return this.m_trv;
            }
            set
            {
                this.m_trv = value;
            }
        }
        public CSubEnt sub
        {
            get
            {
                return this.m_sub;
            }
            set
            {
                this.m_sub = value;
            }
        }
        public uint id
        {
            get
            {
                return this.m_id;
            }
            set
            {
                this.m_id = value;
            }
        }
    }
}
