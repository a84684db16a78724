/*
 * A plain data holder: each property reads or writes its own backing field with no check or
 * conversion. All values start at zero. Flagi is a long, while Numer and Typ are ints. The members
 * are virtual, so a subclass can change any one accessor.
 */
using Sage.PL.Payroll.Interfaces.Business;

/// <summary>
/// One element of a component set behind IInfoElementZestawuUnsafe, filled by ZestawMgrDotNet.GetAt
/// from the native element.
/// </summary>
public class InfoElementZestawuDotNet : IInfoElementZestawuUnsafe
{
    private long m_IdZestawu;
    private long m_IdElementu;
    private long m_IdAtrybutu;
    private int m_Numer;
    private int m_Typ;
    private long m_Flagi;

    public virtual long IdZestawu
    {
        get { return m_IdZestawu; }
        set { m_IdZestawu = value; }
    }

    public virtual long IdElementu
    {
        get { return m_IdElementu; }
        set { m_IdElementu = value; }
    }

    public virtual long IdAtrybutu
    {
        get { return m_IdAtrybutu; }
        set { m_IdAtrybutu = value; }
    }

    public virtual int Numer
    {
        get { return m_Numer; }
        set { m_Numer = value; }
    }

    public virtual int Typ
    {
        get { return m_Typ; }
        set { m_Typ = value; }
    }

    public virtual long Flagi
    {
        get { return m_Flagi; }
        set { m_Flagi = value; }
    }
}
