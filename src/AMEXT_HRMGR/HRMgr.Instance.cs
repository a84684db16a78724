namespace AMEXT_HRMGR
{
	public partial class HRMgr
	{
		/// <summary>
		/// The host owns m_pHRMgr and transMgr, so releasing frees nothing here.
		/// </summary>
		private void DestroyInstance()
		{
		}

		private void FinalizeInstance()
		{
		}
	}
}
