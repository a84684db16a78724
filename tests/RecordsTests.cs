/*
 * Checks the reset methods and flag properties of the payroll record wrappers: day counts,
 * employee records, worked time, HR values and company data. Records are filled through
 * initializers or the reflection helpers Filled and Strings, so a reset's zeros and kept texts can
 * be told apart from defaults. Some wrappers are resolved from a UnityContainer.
 */
using System;
using System.Linq;
using System.Reflection;
using ALRAVIA;
using AMEXT_EVENTMGR;
using AMEXT_HRMGR;
using Sage.PL.Payroll.Interfaces.Business;
using Unity;
using Xunit;

public class RecordsTests
{
    [Fact]
    public void DayCountsClearZeroesAllEight()
    {
        InfoDniDotNet d = new InfoDniDotNet { Robocze = 20, RoboczeBezNieob = 18, Nieobecnosci = 2, Wolne = 8, WolneBezNieob = 7, WolneOrazNieob = 9, PracaWSwieta = 1, Status = 3 };
        // Clear returns 1 and zeroes all eight counters, Status included.
        Assert.Equal(1, ((IInfoDni)d).Clear());
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 0 }, new[] { d.Robocze, d.RoboczeBezNieob, d.Nieobecnosci, d.Wolne, d.WolneBezNieob, d.WolneOrazNieob, d.PracaWSwieta, d.Status });
    }

    [Fact]
    public void EmployeeRecordsZerujClearsTheNamedIdsAndKeepsTheTexts()
    {
        // Filled sets every long to 5 and every string to "x", so zeros after Zeruj come from it
        // and "x" shows the texts were kept.
        InfoPracDotNet full = Filled(new InfoPracDotNet());
        full.Paszport = 7;
        Assert.Equal(1, ((IInfoPracUnsafe)full).Zeruj());
        Assert.Equal(new long[] { 0, 0, 0, 0, 0, 0 }, new long[] { full.Id, full.IdFK, full.IdSkarb, full.Paszport, full.IdAutor, full.IdAutorModyf });
        Assert.True(Strings(full).All(s => s == "x"));

        InfoPracSimpleDotNet simple = Filled(new InfoPracSimpleDotNet());
        Assert.Equal(1, ((IInfoPracSimpleUnsafe)simple).Zeruj());
        Assert.Equal(new long[] { 0, 0 }, new long[] { simple.Id, simple.IdFk });
        Assert.True(Strings(simple).All(s => s == "x"));
    }

    [Fact]
    public void WorkedTimeHasSeparatePeriodsAndClearResetsOnlyTheNamedOnes()
    {
        IInfoPracaUnsafe praca = new UnityContainer().Resolve<InfoPracaDotNet>();
        InfoPracaDotNet p = (InfoPracaDotNet)praca;
        // Reflection gathers every ITimePeriod property; 24 distinct TimePeriod instances mean no
        // two properties share one, so Clear can be checked per property.
        ITimePeriod[] periods = typeof(InfoPracaDotNet).GetProperties().Where(q => q.PropertyType == typeof(ITimePeriod)).Select(q => (ITimePeriod)q.GetValue(p)).ToArray();
        Assert.Equal(24, periods.Distinct().Count());
        Assert.All(periods, t => Assert.IsType<TimePeriod>(t));
        foreach (ITimePeriod t in periods)
        {
            t.Godziny = 8;
            t.Minuty = 30;
        }
        p.KwotaZwD = 10;
        p.KwotaSwNU = 20;

        // Clear zeroes SumaZw, SzczNocSw and both amounts, while NieobZw, NieobSw and SumaZwU keep
        // 8:30.
        Assert.Equal(1, praca.Clear());
        Assert.Equal(0, p.SumaZw.Godziny + p.SumaZw.Minuty + p.SzczNocSw.Godziny + p.SzczNocSw.Minuty);
        Assert.Equal(0, p.KwotaZwD + p.KwotaSwNU);
        Assert.Equal(8, p.NieobZw.Godziny);
        Assert.Equal(30, p.NieobSw.Minuty);
        Assert.Equal(8, p.SumaZwU.Godziny);
    }

    [Fact]
    public void HrValueFlagsAndResets()
    {
        HRValue value = new HRValue(new UnityContainer());
        // A fresh value has empty text and an open-ended EndDate of DateTime.MaxValue.
        Assert.Equal("", value.StrValue);
        Assert.Equal(DateTime.MaxValue, value.EndDate);

        value.Fixed = true;
        value.Blocked = true;
        // Fixed owns bit 0x100 and Blocked bit 0x1; clearing Blocked keeps 0x20 and Fixed, so
        // 0x121 becomes 0x120.
        Assert.Equal(0x101, value.m_nFlags);
        value.m_nFlags |= 0x20;
        value.Blocked = false;
        Assert.Equal(0x120, value.m_nFlags);
        Assert.True(value.Fixed);
        value.Fixed = false;
        Assert.Equal(0x20, value.m_nFlags);

        value.StrValue = "a";
        value.Value = 3;
        // Dispose resets text, value and all flags.
        value.Dispose();
        Assert.Equal("", value.StrValue);
        Assert.Equal(0, value.Value);
        Assert.Equal(0, value.m_nFlags);
    }

    [Fact]
    public void CompanyDataHoldsItsFields()
    {
        IInfoFirma firma = new UnityContainer().Resolve<InfoFirmaDotNet>();
        firma.Nazwa = "Firma";
        firma.NIP = "123";
        // Dispose leaves the company's fields readable.
        firma.Dispose();
        Assert.Equal("Firma", firma.Nazwa);
        Assert.Equal("123", firma.NIP);
    }

    /// <summary>
    /// Sets every public instance string property to "x" and every long one to 5; other types stay
    /// as they are.
    /// </summary>
    private static T Filled<T>(T record)
    {
        foreach (PropertyInfo p in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            if (p.PropertyType == typeof(string))
            {
                p.SetValue(record, "x");
            }
            else if (p.PropertyType == typeof(long))
            {
                p.SetValue(record, 5L);
            }
        }
        return record;
    }

    /// <summary>
    /// Returns the values of all public instance string properties.
    /// </summary>
    private static string[] Strings(object record)
    {
        return record.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.PropertyType == typeof(string)).Select(p => (string)p.GetValue(record)).ToArray();
    }
}
