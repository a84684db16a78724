/*
 * Holds a native period values manager pointer together with the index, element and group mode
 * fields that go with it. Dispose(true) runs the destroy helper and then suppresses finalization,
 * and the finalizer path runs the finalize helper instead.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Unity;
using Sage.PL.Payroll.Interfaces.Business;


namespace AMEXT_VALUEMGR
{
	public partial class MYValuesMgr : IMYValuesMgrUnsafe, IDisposable
	{
		internal IUnityContainer container;

		internal unsafe CMYPeriodValuesMgr* m_pVMgr;

		internal uint m_dwIndex;

		internal uint m_dwElement;

		internal ushort m_wGroupMode;

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DestroyInstance();
			}
			else
			{
				FinalizeInstance();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// The destroy helper has already run, so a later finalizer pass is not needed.
			GC.SuppressFinalize(this);
		}
	}
}
