public unsafe partial class SummaryDotNet
{
    /// <summary>
    /// Drops the native pointers, which the host owns, and resets the grouping state to what the
    /// constructor sets.
    /// </summary>
    public virtual void Clear()
    {
        m_pSalarySystem = null;
        m_pChainItemList = null;
        m_pExtSummary = null;
        m_pStatSummary = null;
        m_nAgrCount = 0;
        m_bFormula = 0;
    }
}
