/*
 * Forwards manager-level requests to native functions. The signal switches turn native logging on
 * with argument 0 or off. RefreshEmployees asks the shared employee manager to refresh each given
 * id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Unity;
using Sage.PL.Payroll.Interfaces.Business;


namespace AMEXT_HRMGR
{
	public partial class HRMgr : IHRMgrUnsafe
	{
		internal IUnityContainer container;

		internal unsafe CAmHRMgr* m_pHRMgr;

		internal int LoadMode;

		internal int m_lValue;

		internal unsafe CTransactionMgr* transMgr;

		public virtual void SwitchOnSignals()
		{
			NativeMethods.SwitchOnLog(0);
		}

		public virtual void SwitchOffSignals()
		{
			NativeMethods.SwitchOffLog();
		}

		public virtual unsafe void RefreshEmployees(IEnumerable<int> employeeIds)
		{
			// An empty sequence refreshes nothing, and a null sequence throws when foreach starts.
			foreach (int employeeId in employeeIds)
			{
				// The employee manager is fetched again on each pass. The id is cast to uint, so
				// -1 becomes 4294967295.
				NativeMethods.RefreshEmployee(Module1.GetEmployeeMgr(), (uint)employeeId, 3);
			}
		}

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
			GC.SuppressFinalize(this);
		}
	}
}
