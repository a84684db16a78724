using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sage.PL.Payroll.Interfaces.Cpp;


namespace AMEXT_FORMULA_PARAM_STACK
{
	public class AmFormulaParamStack : ICppFormulaParamStack
	{
		protected internal unsafe CFormulaParamStack* formulaParamStack;

		private unsafe void DestroyInstance()
		{
			if (formulaParamStack != null)
			{
				NativeMethods.DestroyFormulaParamStack(formulaParamStack, 1u);
				formulaParamStack = null;
			}
		}

		private unsafe void FinalizeInstance()
		{
			if (formulaParamStack != null)
			{
				NativeMethods.DestroyFormulaParamStack(formulaParamStack, 1u);
				formulaParamStack = null;
			}
		}

		/// <summary>
		/// Both paths free the same native stack once and clear the pointer, so a second Dispose frees
		/// nothing; disposing only chooses which helper runs.
		/// </summary>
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
			// Keeps the finalizer from running once the object has been disposed explicitly.
			GC.SuppressFinalize(this);
		}
	}
}
