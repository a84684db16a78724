/*
 * Holds one set of work-time results: twenty-four ITimePeriod values with hours and minutes, eight
 * double amounts and an int Status, exposed through plain virtual get/set properties. The
 * constructor fills every period from a Unity container, so no period is null right after
 * construction, while the amounts and Status start at zero. Callers read or overwrite values
 * directly, and Clear zeroes part of the state so the object can be reused.
 */
using Sage.PL.Payroll.Interfaces.Business;
using Unity;
using AMEXT_EVENTMGR;

/// <summary>
/// Setters do no validation, and Clear dereferences the period properties, so a null assigned to
/// one of the ten periods it resets makes it throw NullReferenceException.
/// </summary>
public class InfoPracaDotNet : IInfoPracaUnsafe
{
    /// <summary>
    /// Twenty-four periods in four blocks of six; within a block the prefixes Suma, Dzien,
    /// SzczDzien, Noc, SzczNoc and Nieob repeat, and blocks differ only by the Zw/Sw and U
    /// suffixes.
    /// </summary>
    private ITimePeriod _SumaZw;
    private ITimePeriod _DzienZw;
    private ITimePeriod _SzczDzienZw;
    private ITimePeriod _NocZw;
    private ITimePeriod _SzczNocZw;
    private ITimePeriod _NieobZw;
    private ITimePeriod _SumaSw;
    private ITimePeriod _DzienSw;
    private ITimePeriod _SzczDzienSw;
    private ITimePeriod _NocSw;
    private ITimePeriod _SzczNocSw;
    private ITimePeriod _NieobSw;
    private ITimePeriod _SumaZwU;
    private ITimePeriod _DzienZwU;
    private ITimePeriod _SzczDzienZwU;
    private ITimePeriod _NocZwU;
    private ITimePeriod _SzczNocZwU;
    private ITimePeriod _NieobZwU;
    private ITimePeriod _SumaSwU;
    private ITimePeriod _DzienSwU;
    private ITimePeriod _SzczDzienSwU;
    private ITimePeriod _NocSwU;
    private ITimePeriod _SzczNocSwU;
    private ITimePeriod _NieobSwU;
    /// <summary>
    /// Eight amounts, one for each combination of Zw/Sw, D/N and the U suffix; as fields they start
    /// at 0.0.
    /// </summary>
    private double _KwotaZwD;
    private double _KwotaZwN;
    private double _KwotaSwD;
    private double _KwotaSwN;
    private double _KwotaZwDU;
    private double _KwotaZwNU;
    private double _KwotaSwDU;
    private double _KwotaSwNU;
    /// <summary>
    /// Starts at 0 and is reset to 0 by Clear; nothing here gives other values a meaning.
    /// </summary>
    private int _Status;

    /// <summary>
    /// Each property gets its own Resolve call, so with Unity's default transient lifetime for an
    /// unregistered concrete type every property holds a distinct TimePeriod; a registration
    /// returning one shared instance would make them all the same object.
    /// </summary>
    public InfoPracaDotNet(IUnityContainer container)
    {
        // Assignment goes through the virtual setters, so a subclass overriding them sees these
        // calls before its own constructor body runs.
        SumaZw = container.Resolve<TimePeriod>();
        DzienZw = container.Resolve<TimePeriod>();
        SzczDzienZw = container.Resolve<TimePeriod>();
        NocZw = container.Resolve<TimePeriod>();
        SzczNocZw = container.Resolve<TimePeriod>();
        NieobZw = container.Resolve<TimePeriod>();
        SumaSw = container.Resolve<TimePeriod>();
        DzienSw = container.Resolve<TimePeriod>();
        SzczDzienSw = container.Resolve<TimePeriod>();
        NocSw = container.Resolve<TimePeriod>();
        SzczNocSw = container.Resolve<TimePeriod>();
        NieobSw = container.Resolve<TimePeriod>();
        SumaZwU = container.Resolve<TimePeriod>();
        DzienZwU = container.Resolve<TimePeriod>();
        SzczDzienZwU = container.Resolve<TimePeriod>();
        NocZwU = container.Resolve<TimePeriod>();
        SzczNocZwU = container.Resolve<TimePeriod>();
        NieobZwU = container.Resolve<TimePeriod>();
        SumaSwU = container.Resolve<TimePeriod>();
        DzienSwU = container.Resolve<TimePeriod>();
        SzczDzienSwU = container.Resolve<TimePeriod>();
        NocSwU = container.Resolve<TimePeriod>();
        SzczNocSwU = container.Resolve<TimePeriod>();
        NieobSwU = container.Resolve<TimePeriod>();
    }

    /// <summary>
    /// Every property is a pass-through to its backing field; because they are virtual, a derived
    /// type can intercept reads and writes, including those made by the constructor and Clear.
    /// </summary>
    public virtual ITimePeriod SumaZw
    {
        get { return _SumaZw; }
        set { _SumaZw = value; }
    }

    public virtual ITimePeriod DzienZw
    {
        get { return _DzienZw; }
        set { _DzienZw = value; }
    }

    public virtual ITimePeriod SzczDzienZw
    {
        get { return _SzczDzienZw; }
        set { _SzczDzienZw = value; }
    }

    public virtual ITimePeriod NocZw
    {
        get { return _NocZw; }
        set { _NocZw = value; }
    }

    public virtual ITimePeriod SzczNocZw
    {
        get { return _SzczNocZw; }
        set { _SzczNocZw = value; }
    }

    public virtual ITimePeriod NieobZw
    {
        get { return _NieobZw; }
        set { _NieobZw = value; }
    }

    public virtual ITimePeriod SumaSw
    {
        get { return _SumaSw; }
        set { _SumaSw = value; }
    }

    public virtual ITimePeriod DzienSw
    {
        get { return _DzienSw; }
        set { _DzienSw = value; }
    }

    public virtual ITimePeriod SzczDzienSw
    {
        get { return _SzczDzienSw; }
        set { _SzczDzienSw = value; }
    }

    public virtual ITimePeriod NocSw
    {
        get { return _NocSw; }
        set { _NocSw = value; }
    }

    public virtual ITimePeriod SzczNocSw
    {
        get { return _SzczNocSw; }
        set { _SzczNocSw = value; }
    }

    public virtual ITimePeriod NieobSw
    {
        get { return _NieobSw; }
        set { _NieobSw = value; }
    }

    public virtual ITimePeriod SumaZwU
    {
        get { return _SumaZwU; }
        set { _SumaZwU = value; }
    }

    public virtual ITimePeriod DzienZwU
    {
        get { return _DzienZwU; }
        set { _DzienZwU = value; }
    }

    public virtual ITimePeriod SzczDzienZwU
    {
        get { return _SzczDzienZwU; }
        set { _SzczDzienZwU = value; }
    }

    public virtual ITimePeriod NocZwU
    {
        get { return _NocZwU; }
        set { _NocZwU = value; }
    }

    public virtual ITimePeriod SzczNocZwU
    {
        get { return _SzczNocZwU; }
        set { _SzczNocZwU = value; }
    }

    public virtual ITimePeriod NieobZwU
    {
        get { return _NieobZwU; }
        set { _NieobZwU = value; }
    }

    public virtual ITimePeriod SumaSwU
    {
        get { return _SumaSwU; }
        set { _SumaSwU = value; }
    }

    public virtual ITimePeriod DzienSwU
    {
        get { return _DzienSwU; }
        set { _DzienSwU = value; }
    }

    public virtual ITimePeriod SzczDzienSwU
    {
        get { return _SzczDzienSwU; }
        set { _SzczDzienSwU = value; }
    }

    public virtual ITimePeriod NocSwU
    {
        get { return _NocSwU; }
        set { _NocSwU = value; }
    }

    public virtual ITimePeriod SzczNocSwU
    {
        get { return _SzczNocSwU; }
        set { _SzczNocSwU = value; }
    }

    public virtual ITimePeriod NieobSwU
    {
        get { return _NieobSwU; }
        set { _NieobSwU = value; }
    }

    public virtual double KwotaZwD
    {
        get { return _KwotaZwD; }
        set { _KwotaZwD = value; }
    }

    public virtual double KwotaZwN
    {
        get { return _KwotaZwN; }
        set { _KwotaZwN = value; }
    }

    public virtual double KwotaSwD
    {
        get { return _KwotaSwD; }
        set { _KwotaSwD = value; }
    }

    public virtual double KwotaSwN
    {
        get { return _KwotaSwN; }
        set { _KwotaSwN = value; }
    }

    public virtual double KwotaZwDU
    {
        get { return _KwotaZwDU; }
        set { _KwotaZwDU = value; }
    }

    public virtual double KwotaZwNU
    {
        get { return _KwotaZwNU; }
        set { _KwotaZwNU = value; }
    }

    public virtual double KwotaSwDU
    {
        get { return _KwotaSwDU; }
        set { _KwotaSwDU = value; }
    }

    public virtual double KwotaSwNU
    {
        get { return _KwotaSwNU; }
        set { _KwotaSwNU = value; }
    }

    public virtual int Status
    {
        get { return _Status; }
        set { _Status = value; }
    }

    /// <summary>
    /// Zeroes hours and minutes of ten periods, all eight amounts and Status, then always returns
    /// 1; NieobZw, NieobSw and all twelve periods ending in U keep their values.
    /// </summary>
    public virtual int Clear()
    {
        // Hours and minutes are written separately, so a period at 7 h 30 min reads 0 h 30 min
        // between these two lines.
        SumaZw.Godziny = 0;
        SumaZw.Minuty = 0;
        DzienZw.Godziny = 0;
        DzienZw.Minuty = 0;
        SzczDzienZw.Godziny = 0;
        SzczDzienZw.Minuty = 0;
        NocZw.Godziny = 0;
        NocZw.Minuty = 0;
        SzczNocZw.Godziny = 0;
        SzczNocZw.Minuty = 0;
        SumaSw.Godziny = 0;
        SumaSw.Minuty = 0;
        DzienSw.Godziny = 0;
        DzienSw.Minuty = 0;
        SzczDzienSw.Godziny = 0;
        SzczDzienSw.Minuty = 0;
        NocSw.Godziny = 0;
        NocSw.Minuty = 0;
        SzczNocSw.Godziny = 0;
        SzczNocSw.Minuty = 0;
        // All eight amounts are reset, the four U ones included, although the U periods are left
        // as they were.
        KwotaZwD = 0.0;
        KwotaZwN = 0.0;
        KwotaSwD = 0.0;
        KwotaSwN = 0.0;
        KwotaZwDU = 0.0;
        KwotaZwNU = 0.0;
        KwotaSwDU = 0.0;
        KwotaSwNU = 0.0;
        Status = 0;
        return 1;
    }
}
