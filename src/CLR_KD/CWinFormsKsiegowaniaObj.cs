using System;

namespace CLR_KD
{
    /// <summary>
    /// Native window object of the accounting documents view. The WinForms control handle is at
    /// +160 and the delegate map of its event handlers at +177.
    /// </summary>
    public struct CWinFormsKsiegowaniaObj
    {
        /// <summary>
        /// Managed proxy whose methods forward the control's events to the native object's
        /// handlers in Module1.
        /// </summary>
        public unsafe class delegate_proxy_type
        {
            private CWinFormsKsiegowaniaObj* m_p_native_target;

            public delegate_proxy_type(CWinFormsKsiegowaniaObj* pNativeTarget)
            {
                m_p_native_target = pNativeTarget;
            }

            public void detach()
            {
                m_p_native_target = null;
            }

            public void PrintPK(object sender, EventArgs e)
            {
                Module1.OnPrintPK(Target(), sender, e);
            }

            public void ExportPK(object sender, EventArgs e)
            {
                Module1.OnExportPK(Target(), sender, e);
            }

            private CWinFormsKsiegowaniaObj* Target()
            {
                if (m_p_native_target == null)
                {
                    throw new ArgumentNullException("Delegate call failed: the native target has been deleted");
                }
                return m_p_native_target;
            }
        }
    }
}
