namespace AMEXT_VALUEMGR
{
	public partial class MYValuesMgr
	{
		/// <summary>
		/// The host owns m_pVMgr, so releasing frees nothing here.
		/// </summary>
		private void DestroyInstance()
		{
		}

		private void FinalizeInstance()
		{
		}
	}
}
