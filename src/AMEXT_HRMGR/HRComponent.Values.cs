using System;
using Sage.PL.Payroll.Interfaces.Business;

namespace AMEXT_HRMGR
{
	public partial class HRComponent
	{
		/// <summary>
		/// Adds a value valid from dataPoc to dataKon to the native component and returns its
		/// index. With kopia the new value copies value index; kopiaForce copies it even when it
		/// is blocked.
		/// </summary>
		protected unsafe int BaseAddValue2(int index, bool paczka, bool kopia, bool kopiaForce, DateTime dataPoc, DateTime dataKon)
		{
			ATL.Misc.FF_DATE poc = ToNative(dataPoc);
			ATL.Misc.FF_DATE kon = ToNative(dataKon);
			return NativeMethods.CAmHRComponentAddValue2(m_pHRComponent, index, paczka ? 1 : 0, kopia ? 1 : 0, kopiaForce ? 1 : 0, &poc, &kon);
		}

		/// <summary>
		/// Gives the value in force from BeginDate to EndDate as a new HRValue. Returns false, with
		/// a null value, when the component holds none.
		/// </summary>
		public virtual unsafe bool GetCalcStateValue(out IHRValue value, DateTime BeginDate, DateTime EndDate, int nMode)
		{
			ATL.Misc.FF_DATE poc = ToNative(BeginDate);
			ATL.Misc.FF_DATE kon = ToNative(EndDate);
			CAmHRValue* native = NativeMethods.CAmHRComponentGetCalcStateValue(m_pHRComponent, &poc, &kon, nMode);
			if (native == null)
			{
				value = null;
				return false;
			}
			HRValue result = new HRValue(container);
			result.m_dValue = native->m_dValue;
			result.m_sValue = native->m_sValue.Get() == null ? null : new string(native->m_sValue.Get());
			result.m_sBeginDate = ToDate(&native->m_dataPoc, DateTime.MinValue);
			result.m_sEndDate = ToDate(&native->m_dataKon, DateTime.MaxValue);
			result.m_nFlags = native->m_nFlags;
			result.m_lIdValue = native->m_lIdValue;
			value = result;
			return true;
		}

		private static unsafe ATL.Misc.FF_DATE ToNative(DateTime date)
		{
			ATL.Misc.FF_DATE result;
			NativeMethods.FF_DATESetDate(&result, date.Year, date.Month, date.Day);
			return result;
		}

		private static unsafe DateTime ToDate(ATL.Misc.FF_DATE* date, DateTime none)
		{
			if (Module1.ajnk(date) == 0)
			{
				return none;
			}
			return new DateTime(Module1.ajnj(date), Module1.ajni(date), Module1.ajnd(date));
		}
	}
}
