using System;

namespace Sage.PL.Payroll.PersonalFiles
{
    /// <summary>
    /// Native 12-byte proxy that raises the personal-files connection signal when the connection
    /// state changes.
    /// </summary>
    public struct PersonalFilesConectedStateProxy
    {
        /// <summary>
        /// Managed proxy whose handler forwards the change to the native proxy in Module1.
        /// </summary>
        public unsafe class delegate_proxy_type
        {
            private PersonalFilesConectedStateProxy* m_p_native_target;

            public delegate_proxy_type(PersonalFilesConectedStateProxy* pNativeTarget)
            {
                m_p_native_target = pNativeTarget;
            }

            public void detach()
            {
                m_p_native_target = null;
            }

            public void ConectedStateChanged(object sender, EventArgs e)
            {
                if (m_p_native_target == null)
                {
                    throw new ArgumentNullException("Delegate call failed: the native target has been deleted");
                }
                Module1.aenc(m_p_native_target);
            }
        }
    }
}
