/*
 * Exposes the wait-cursor controls of IMainFrameUnSafe to managed callers by forwarding each call
 * to a static Module1 method, and keeps the Unity container it was built with in a field.
 */
using Sage.PL.Payroll.Interfaces.Cpp;
using System;
using System.Runtime.InteropServices;
using Unity;

namespace AMEXT_MAINFRAME
{
    public unsafe class AmExtMainFrame : IMainFrameUnSafe, IDisposable
    {
        IUnityContainer container;
        public AmExtMainFrame(IUnityContainer container)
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
        /// With disposing true only ReleaseManaged runs and the method returns; ReleaseUnmanaged
        /// runs only when disposing is false. The U1 attribute marshals the flag as a single byte.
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

        public virtual void StopWaitCursors()
        {
            Module1.StopWaitCursor();
        }

        public virtual void StartWaitCursors()
        {
            Module1.StartWaitCursor();
        }
    }
}
