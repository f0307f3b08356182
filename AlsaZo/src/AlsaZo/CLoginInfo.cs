/*
 * Asks the host for a feature licence and carries back what the host reports. That covers the
 * expiry day, month and year, a user count, a local-only flag, a validity period with its units
 * and the amount left, a first-use flag, an error code and two strings. Login2Feature creates a
 * fresh instance, lets Module1.Login2Feature fill it, hands it to the optional callback, and
 * returns the host's code unchanged.
 */
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

namespace AlsaZo
{
    public class CLoginInfo
    {
        /// <summary>
        /// Asks the host for the feature's licence; 0 means granted. cb gets the login found.
        /// </summary>
        public static short Login2Feature(string Feature, LoginCallback cb, object objPara)
        {
            // A new instance per call, so values from an earlier login cannot show through in a
            // later one.
            CLoginInfo info = new CLoginInfo();
            short rv = Module1.Login2Feature(Feature, info);
            // The callback runs whatever rv is, so it also sees failed requests; a null callback
            // is skipped.
            if (cb != null) cb(info, objPara);
            return rv;
        }

        public CLoginInfo()
        {
            // Starts as ValueNotSet rather than the enum default, so a caller can tell whether the
            // host filled in this result.
            m_login2FeatureReturn = Login2FeatureReturnEnum.ValueNotSet;
        }

        public Login2FeatureReturnEnum Login2FeatureReturn
        {
            get
            {
                return this.m_login2FeatureReturn;
            }
            set
            {
                this.m_login2FeatureReturn = value;
            }
        }
        /// <summary>
        /// A byte: values 0–255.
        /// </summary>
        public byte exDay
        {
            get
            {
                return this.m_exDay;
            }
            set
            {
                this.m_exDay = value;
            }
        }
        public byte exMonth
        {
            get
            {
                return this.m_exMonth;
            }
            set
            {
                this.m_exMonth = value;
            }
        }
        /// <summary>
        /// A ushort: values up to 65535.
        /// </summary>
        public ushort exYear
        {
            get
            {
                return this.m_exYear;
            }
            set
            {
                this.m_exYear = value;
            }
        }
        public uint nUsers
        {
            get
            {
                return this.m_nUsers;
            }
            set
            {
                this.m_nUsers = value;
            }
        }
        public bool localOnly
        {
            get
            {
                return this.m_localOnly;
            }
            set
            {
                this.m_localOnly = value;
            }
        }
        public LoginUnits vUnits
        {
            get
            {
                return this.m_vUnits;
            }
            set
            {
                this.m_vUnits = value;
            }
        }
        public ushort vPeriod
        {
            get
            {
                return this.m_vPeriod;
            }
            set
            {
                this.m_vPeriod = value;
            }
        }
        /// <summary>
        /// Also a ushort (0–65535), separate from vPeriod; nothing here keeps it at or below
        /// vPeriod.
        /// </summary>
        public ushort vPeriodLeft
        {
            get
            {
                return this.m_vPeriodLeft;
            }
            set
            {
                this.m_vPeriodLeft = value;
            }
        }
        public bool fFirst
        {
            get
            {
                return this.m_fFirst;
            }
            set
            {
                this.m_fFirst = value;
            }
        }
        /// <summary>
        /// Raw error code as set by the host; it defaults to 0 and this class never interprets it.
        /// </summary>
        public uint uErr
        {
            get
            {
                return this.m_uErr;
            }
            set
            {
                this.m_uErr = value;
            }
        }
        public string strItem
        {
            get
            {
                return this.m_strItem;
            }
            set
            {
                this.m_strItem = value;
            }
        }
        public string strData
        {
            get
            {
                return this.m_strData;
            }
            set
            {
                this.m_strData = value;
            }
        }
        private Login2FeatureReturnEnum m_login2FeatureReturn;

        private byte m_exDay;

        private byte m_exMonth;

        private ushort m_exYear;

        private uint m_nUsers;

        private bool m_localOnly;

        private LoginUnits m_vUnits;

        private ushort m_vPeriod;

        private ushort m_vPeriodLeft;

        private bool m_fFirst;

        private uint m_uErr;

        /// <summary>
        /// Both strings stay null unless the host or a caller sets them.
        /// </summary>
        private string m_strItem;

        private string m_strData;
    }
}
