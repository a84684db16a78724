using Sage.PL.Payroll.Interfaces.Business;

namespace AMEXT_EVENTMGR
{
    /// <summary>
    /// A length of time as whole hours and minutes; the values are stored as given.
    /// </summary>
    public class TimePeriod : ITimePeriod
    {
        public virtual int Godziny { get; set; }

        public virtual int Minuty { get; set; }
    }
}
