/*
 * Supplies credentials through IDBAdmin: a fixed login, and a password copied character by
 * character into a SecureString that is made read-only before it is returned.
 */
using Sage.PL.Administration.Interfaces;
using System.Security;

namespace CLR_KD
{
    class DBAdmin : IDBAdmin
    {

        #region IDBAdmin Members

        public virtual string GetLogin()
        {
            return "dbuser";
        }

        public virtual SecureString GetPassword()
        {
            SecureString result = new SecureString();
            string password = "<PASSWORD>";

            for (int i = 0; i < password.Length; i++)
            {
                sbyte character = (sbyte)password[i];
                result.AppendChar((char)character);
            }

            result.MakeReadOnly();
            return result;
        }

        #endregion
    }
}
