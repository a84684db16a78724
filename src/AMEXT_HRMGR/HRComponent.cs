/*
 * Wraps a native HR component pointer for the payroll business interface. The AddValue2 overloads
 * and GetCalcStateValue fill in default arguments and forward to fuller versions, so callers can
 * omit the force flag or the end date. SetEventID writes straight into the native object's memory.
 * Dispose follows the standard pattern and routes to DestroyInstance or FinalizeInstance.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Unity;
using Sage.PL.Payroll.Interfaces.Business;


namespace AMEXT_HRMGR
{
	public partial class HRComponent : IHRComponentUnsafe
	{
		internal unsafe CAmHRComponent* m_pHRComponent;

		internal IUnityContainer container;

		public HRComponent(IUnityContainer container)
		{
			this.container = container;
		}

		private void DestroyInstance()
		{
		}

		private void FinalizeInstance()
		{
		}

		public virtual int AddValue2(int index, [MarshalAs(UnmanagedType.U1)] bool paczka, [MarshalAs(UnmanagedType.U1)] bool kopia, [MarshalAs(UnmanagedType.U1)] bool kopiaForce, DateTime dataPoc, DateTime dataKon)
		{
			return BaseAddValue2(index, paczka, kopia, kopiaForce, dataPoc, dataKon);
		}

		public virtual int AddValue2(int index, [MarshalAs(UnmanagedType.U1)] bool paczka, [MarshalAs(UnmanagedType.U1)] bool kopia, DateTime dataPoc, DateTime dataKon)
		{
			// Omitting kopiaForce is the same as passing false.
			return BaseAddValue2(index, paczka, kopia, false, dataPoc, dataKon);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool GetCalcStateValue(out IHRValue value, DateTime BeginDate)
		{
			// The single date serves as both begin and end date, and the last argument is fixed at
			// 0.
			return GetCalcStateValue(out value, BeginDate, BeginDate, 0);
		}

		public virtual unsafe void SetEventID(long eventId)
		{
			// Nothing is written while the native pointer is null or the id is zero or negative.
			// The long is cut to its low 32 bits, so 4294967297 is stored as 1.
			if (m_pHRComponent != null && eventId > 0)
			{
				*(int*)((byte*)m_pHRComponent + 752) = (int)eventId;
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
