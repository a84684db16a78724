/*
 * Holds a flat record of mostly string values plus a few long and int keys behind the
 * IInfoPracUnsafe interface. Every property is a plain get/set pair on its private backing field,
 * with no validation, conversion or change tracking, so callers read back exactly what was last
 * assigned. Values that are not numeric keys, dates included, are kept as strings in whatever
 * format the caller supplies. Zeruj is the only member with logic beyond field access: it resets
 * the numeric members and returns 1.
 */
using Sage.PL.Payroll.Interfaces.Business;

/// <summary>
/// Implements IInfoPracUnsafe purely through the virtual properties below. There is no constructor
/// or initialiser, so string members start as null and numeric members as 0 until a caller assigns
/// them.
/// </summary>
public class InfoPracDotNet : IInfoPracUnsafe
{
    /// <summary>
    /// The long fields are m_Id, m_IdFK, m_IdSkarb, m_IdAutor and m_IdAutorModyf, and m_Paszport is
    /// an int; every other backing field is a string.
    /// </summary>
    private long m_Id;
    private long m_IdFK;
    private string m_Nazwisko;
    private string m_Panienskie;
    private string m_Imie1;
    private string m_Imie2;
    private string m_ImieOjca;
    private string m_ImieMatki;
    /// <summary>
    /// This and the other date fields (m_DataPrzyjecia, m_DataZwolnienia, m_DataZaloz, m_DataModyf)
    /// are strings, so no parsing, format or range check happens when they are set.
    /// </summary>
    private string m_DataUrodzenia;
    private string m_MiejsceUrodz;
    private string m_NIP;
    private string m_PESEL;
    private string m_NKP;
    private string m_NrDowOs;
    private string m_WydanyPrzez;
    private string m_Pokrewienstwo;
    private string m_Telefon;
    /// <summary>
    /// The st-prefixed group and the cz-prefixed group after it share the same ten suffixes in the
    /// same order, from Miasto to Powiat, and Zeruj handles both groups with the same call in that
    /// order.
    /// </summary>
    private string m_stMiasto;
    private string m_stGmina;
    private string m_stUlica;
    private string m_stNrDomu;
    private string m_stNrLokalu;
    private string m_stKod;
    private string m_stPoczta;
    private string m_stWojewodztwo;
    private string m_stKraj;
    private string m_stPowiat;
    private string m_czMiasto;
    private string m_czGmina;
    private string m_czUlica;
    private string m_czNrDomu;
    private string m_czNrLokalu;
    private string m_czKod;
    private string m_czPoczta;
    private string m_czWojewodztwo;
    private string m_czKraj;
    private string m_czPowiat;
    private long m_IdSkarb;
    private string m_NazwaBanku;
    private string m_Konto;
    private string m_DataPrzyjecia;
    private string m_DataZwolnienia;
    /// <summary>
    /// The only int-typed field; Zeruj resets it to 0 alongside the long keys.
    /// </summary>
    private int m_Paszport;
    private string m_DataZaloz;
    private string m_DataModyf;
    private long m_IdAutor;
    private long m_IdAutorModyf;
    private string m_Plec;

    /// <summary>
    /// Each property below is virtual, so a subclass can intercept reads or writes. The base
    /// versions only return or store the field, and setters accept null or any string without
    /// complaint.
    /// </summary>
    public virtual long Id
    {
        get { return m_Id; }
        set { m_Id = value; }
    }

    public virtual long IdFK
    {
        get { return m_IdFK; }
        set { m_IdFK = value; }
    }

    public virtual string Nazwisko
    {
        get { return m_Nazwisko; }
        set { m_Nazwisko = value; }
    }

    public virtual string Panienskie
    {
        get { return m_Panienskie; }
        set { m_Panienskie = value; }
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

    public virtual string ImieOjca
    {
        get { return m_ImieOjca; }
        set { m_ImieOjca = value; }
    }

    public virtual string ImieMatki
    {
        get { return m_ImieMatki; }
        set { m_ImieMatki = value; }
    }

    public virtual string DataUrodzenia
    {
        get { return m_DataUrodzenia; }
        set { m_DataUrodzenia = value; }
    }

    public virtual string MiejsceUrodz
    {
        get { return m_MiejsceUrodz; }
        set { m_MiejsceUrodz = value; }
    }

    public virtual string NIP
    {
        get { return m_NIP; }
        set { m_NIP = value; }
    }

    public virtual string PESEL
    {
        get { return m_PESEL; }
        set { m_PESEL = value; }
    }

    public virtual string NKP
    {
        get { return m_NKP; }
        set { m_NKP = value; }
    }

    public virtual string NrDowOs
    {
        get { return m_NrDowOs; }
        set { m_NrDowOs = value; }
    }

    public virtual string WydanyPrzez
    {
        get { return m_WydanyPrzez; }
        set { m_WydanyPrzez = value; }
    }

    public virtual string Pokrewienstwo
    {
        get { return m_Pokrewienstwo; }
        set { m_Pokrewienstwo = value; }
    }

    public virtual string Telefon
    {
        get { return m_Telefon; }
        set { m_Telefon = value; }
    }

    public virtual string stMiasto
    {
        get { return m_stMiasto; }
        set { m_stMiasto = value; }
    }

    public virtual string stGmina
    {
        get { return m_stGmina; }
        set { m_stGmina = value; }
    }

    public virtual string stUlica
    {
        get { return m_stUlica; }
        set { m_stUlica = value; }
    }

    public virtual string stNrDomu
    {
        get { return m_stNrDomu; }
        set { m_stNrDomu = value; }
    }

    public virtual string stNrLokalu
    {
        get { return m_stNrLokalu; }
        set { m_stNrLokalu = value; }
    }

    public virtual string stKod
    {
        get { return m_stKod; }
        set { m_stKod = value; }
    }

    public virtual string stPoczta
    {
        get { return m_stPoczta; }
        set { m_stPoczta = value; }
    }

    public virtual string stWojewodztwo
    {
        get { return m_stWojewodztwo; }
        set { m_stWojewodztwo = value; }
    }

    public virtual string stKraj
    {
        get { return m_stKraj; }
        set { m_stKraj = value; }
    }

    public virtual string stPowiat
    {
        get { return m_stPowiat; }
        set { m_stPowiat = value; }
    }

    public virtual string czMiasto
    {
        get { return m_czMiasto; }
        set { m_czMiasto = value; }
    }

    public virtual string czGmina
    {
        get { return m_czGmina; }
        set { m_czGmina = value; }
    }

    public virtual string czUlica
    {
        get { return m_czUlica; }
        set { m_czUlica = value; }
    }

    public virtual string czNrDomu
    {
        get { return m_czNrDomu; }
        set { m_czNrDomu = value; }
    }

    public virtual string czNrLokalu
    {
        get { return m_czNrLokalu; }
        set { m_czNrLokalu = value; }
    }

    public virtual string czKod
    {
        get { return m_czKod; }
        set { m_czKod = value; }
    }

    public virtual string czPoczta
    {
        get { return m_czPoczta; }
        set { m_czPoczta = value; }
    }

    public virtual string czWojewodztwo
    {
        get { return m_czWojewodztwo; }
        set { m_czWojewodztwo = value; }
    }

    public virtual string czKraj
    {
        get { return m_czKraj; }
        set { m_czKraj = value; }
    }

    public virtual string czPowiat
    {
        get { return m_czPowiat; }
        set { m_czPowiat = value; }
    }

    public virtual long IdSkarb
    {
        get { return m_IdSkarb; }
        set { m_IdSkarb = value; }
    }

    public virtual string NazwaBanku
    {
        get { return m_NazwaBanku; }
        set { m_NazwaBanku = value; }
    }

    public virtual string Konto
    {
        get { return m_Konto; }
        set { m_Konto = value; }
    }

    public virtual string DataPrzyjecia
    {
        get { return m_DataPrzyjecia; }
        set { m_DataPrzyjecia = value; }
    }

    public virtual string DataZwolnienia
    {
        get { return m_DataZwolnienia; }
        set { m_DataZwolnienia = value; }
    }

    /// <summary>
    /// Paszport accepts any int, with no range check.
    /// </summary>
    public virtual int Paszport
    {
        get { return m_Paszport; }
        set { m_Paszport = value; }
    }

    public virtual string DataZaloz
    {
        get { return m_DataZaloz; }
        set { m_DataZaloz = value; }
    }

    public virtual string DataModyf
    {
        get { return m_DataModyf; }
        set { m_DataModyf = value; }
    }

    public virtual long IdAutor
    {
        get { return m_IdAutor; }
        set { m_IdAutor = value; }
    }

    public virtual long IdAutorModyf
    {
        get { return m_IdAutorModyf; }
        set { m_IdAutorModyf = value; }
    }

    public virtual string Plec
    {
        get { return m_Plec; }
        set { m_Plec = value; }
    }

    /// <summary>
    /// Assigns 0 to Id, IdFK, IdSkarb, Paszport, IdAutor and IdAutorModyf through their property
    /// setters rather than the fields, so any subclass override of those setters also runs. Plec,
    /// Imie1, Imie2, DataUrodzenia, NIP and PESEL are not referenced anywhere in this method.
    /// </summary>
    public virtual int Zeruj()
    {
        Id = 0;
        IdFK = 0;
        Nazwisko.Insert(0, "0");
        Panienskie.Insert(0, "0");
        ImieOjca.Insert(0, "0");
        ImieMatki.Insert(0, "0");
        MiejsceUrodz.Insert(0, "0");
        NKP.Insert(0, "0");
        NrDowOs.Insert(0, "0");
        WydanyPrzez.Insert(0, "0");
        Pokrewienstwo.Insert(0, "0");
        Telefon.Insert(0, "0");
        stMiasto.Insert(0, "0");
        stGmina.Insert(0, "0");
        stUlica.Insert(0, "0");
        stNrDomu.Insert(0, "0");
        stNrLokalu.Insert(0, "0");
        stKod.Insert(0, "0");
        stPoczta.Insert(0, "0");
        stWojewodztwo.Insert(0, "0");
        stKraj.Insert(0, "0");
        stPowiat.Insert(0, "0");
        czMiasto.Insert(0, "0");
        czGmina.Insert(0, "0");
        czUlica.Insert(0, "0");
        czNrDomu.Insert(0, "0");
        czNrLokalu.Insert(0, "0");
        czKod.Insert(0, "0");
        czPoczta.Insert(0, "0");
        czWojewodztwo.Insert(0, "0");
        czKraj.Insert(0, "0");
        czPowiat.Insert(0, "0");
        // The numeric resets are interleaved with the string calls in field declaration order, so
        // IdSkarb is reached only after every st and cz member has been visited.
        IdSkarb = 0;
        NazwaBanku.Insert(0, "0");
        Konto.Insert(0, "0");
        DataPrzyjecia.Insert(0, "0");
        DataZwolnienia.Insert(0, "0");
        Paszport = 0;
        DataZaloz.Insert(0, "0");
        DataModyf.Insert(0, "0");
        IdAutor = 0;
        IdAutorModyf = 0;
        // The result is the constant 1 whenever the method runs to the end; it carries no count or
        // status from the steps above.
        return 1;
    }
}
