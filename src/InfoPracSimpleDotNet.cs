/*
 * Holds a short set of string values and two long keys behind IInfoPracSimpleUnsafe, plus a raw
 * CExtDateKp pointer. Each property is a direct field get/set, and Zeruj resets the two keys and
 * returns 1.
 */
using Sage.PL.Payroll.Interfaces.Business;

public class InfoPracSimpleDotNet : IInfoPracSimpleUnsafe
{
    private long m_Id;
    private long m_IdFk;
    private string m_Nazwisko;
    private string m_Imie1;
    private string m_Imie2;
    private string m_DataUrodz;
    private string m_PESEL;
    private string m_NIP;
    private string m_Plec;
    /// <summary>
    /// A raw pointer, so the class needs unsafe code enabled. Nothing here allocates, frees or
    /// null-checks it; its lifetime belongs to whoever assigns it.
    /// </summary>
    private unsafe CExtDateKp* m_dateExt;

    public virtual long Id
    {
        get { return m_Id; }
        set { m_Id = value; }
    }

    public virtual long IdFk
    {
        get { return m_IdFk; }
        set { m_IdFk = value; }
    }

    public virtual string Nazwisko
    {
        get { return m_Nazwisko; }
        set { m_Nazwisko = value; }
    }

    public virtual string Imie1
    {
        get { return m_Imie1; }
        set { m_Imie1 = value; }
    }

    public virtual string Imie2
    {
        get { return m_Imie2; }
        set { m_Imie2 = value; }
    }

    public virtual string DataUrodz
    {
        get { return m_DataUrodz; }
        set { m_DataUrodz = value; }
    }

    public virtual string PESEL
    {
        get { return m_PESEL; }
        set { m_PESEL = value; }
    }

    public virtual string NIP
    {
        get { return m_NIP; }
        set { m_NIP = value; }
    }

    public virtual string Plec
    {
        get { return m_Plec; }
        set { m_Plec = value; }
    }

    /// <summary>
    /// Id and IdFk are set to 0 through their setters, the pointer is left unchanged, and 1 is
    /// returned.
    /// </summary>
    public virtual int Zeruj()
    {
        Id = 0;
        IdFk = 0;
        Nazwisko.Insert(0, "0");
        Imie1.Insert(0, "0");
        Imie2.Insert(0, "0");
        DataUrodz.Insert(0, "0");
        PESEL.Insert(0, "0");
        NIP.Insert(0, "0");
        Plec.Insert(0, "0");
        return 1;
    }

    /// <summary>
    /// Protected, so only this class and subclasses can read or replace the pointer; the getter
    /// returns it as stored, which may be null.
    /// </summary>
    protected virtual unsafe CExtDateKp* m_pDateExt
    {
        get { return m_dateExt; }
        set { m_dateExt = value; }
    }
}
