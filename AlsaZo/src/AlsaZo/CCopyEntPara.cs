/*
 * Parameter object handed out with a copy notification. The receiver can read the application
 * data, the sub-reason and the entity, and answers only through the write-only bCopyAllowed. The
 * fields are internal, so this library fills them before passing the object on.
 */
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

namespace AlsaZo
{
    public class CCopyEntPara
    {
        internal CApplicationData m_appl;
        internal NotifySubReason m_subReason;
        internal CMegaEntity m_ent;
        internal bool m_bCopyAllowed;
        /// <summary>
        /// Internal constructor: only this assembly creates instances, and it fills the fields
        /// directly.
        /// </summary>
        internal CCopyEntPara()
        {
        }
        public CApplicationData appl
        {
            get
            {
                return this.m_appl;
            }
        }
        public NotifySubReason subReason
        {
            get
            {
                return this.m_subReason;
            }
        }
        public CMegaEntity ent
        {
            get
            {
                return this.m_ent;
            }
        }
        /// <summary>
        /// Write-only: the receiver cannot read back its answer, and the library reads
        /// m_bCopyAllowed directly.
        /// </summary>
        public bool bCopyAllowed
        {
            set
            {
                this.m_bCopyAllowed = value;
            }
        }
    }
}
