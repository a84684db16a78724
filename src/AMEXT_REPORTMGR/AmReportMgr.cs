/*
 * Implements IReportMgrUnsafe as a holder for the Unity container and a pointer to a native
 * CRapCntrlKp object, both protected so subclasses can reach them, alongside the standard dispose
 * pattern.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Unity;


using Sage.PL.Payroll.Interfaces.Business;

namespace AMEXT_REPORTMGR
{
    public unsafe class AmReportMgr : IReportMgrUnsafe
    {
        protected IUnityContainer container;
        protected CRapCntrlKp* m_pRaprotCntrl;

        public AmReportMgr(IUnityContainer container)
        {
            this.container = container;
        }

        #region IDisposable Members

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// Dispose() always passes true, so through it only ReleaseManaged runs before
        /// GC.SuppressFinalize is called.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseManaged();
                return;
            }
            this.ReleaseUnmanaged();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
