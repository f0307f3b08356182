/*
 * Holds one CLoginInfo reference behind an internal property, so only this assembly can read or
 * replace it.
 */
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;

namespace AlsaZo
{
    public class CMyLoginInfoWrapper
    {
        internal CLoginInfo login
        {
            get
            {
                return this.m_login;
            }
            set
            {
                this.m_login = value;
            }
        }

        private CLoginInfo m_login;
    }
}
