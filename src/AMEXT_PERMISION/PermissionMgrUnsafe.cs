/*
 * Answers permission queries for IPermissionMgrUnsafe by passing the requested right number to
 * Module1.ajrp and turning its integer reply into a bool, while the Unity container passed in is
 * kept in a field.
 */
using System;
using System.Windows.Forms;

using Unity;


using Sage.PL.Payroll.Interfaces.Cpp;
using Sage.PL.Payroll.Interfaces.Business;
using System.Runtime.InteropServices;

namespace AMEXT_PERMISION
{
    public unsafe class PermissionMgrUnsafe : IPermissionMgrUnsafe, IDisposable
    {
        internal IUnityContainer container;

        public PermissionMgrUnsafe(IUnityContainer container)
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


        /// <summary>
        /// In the default unchecked context the long is narrowed to uint, so only its low 32 bits
        /// reach ajrp, e.g. 4294967297 arrives as 1; any nonzero reply means the right is held, and
        /// the result is marshaled as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool hasLaw(long prawo)
        {
            return Module1.ajrp((uint)prawo) != 0;
        }

    }
}
