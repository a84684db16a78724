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
        IInfoDni dni = new InfoDniDotNet { Robocze = 20, RoboczeBezNieob = 18, Nieobecnosci = 2, Wolne = 8, WolneBezNieob = 7, WolneOrazNieob = 9, PracaWSwieta = 1, Status = 3 };
        Assert.Equal(1, dni.Clear());
        InfoDniDotNet d = (InfoDniDotNet)dni;
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 0 }, new[] { d.Robocze, d.RoboczeBezNieob, d.Nieobecnosci, d.Wolne, d.WolneBezNieob, d.WolneOrazNieob, d.PracaWSwieta, d.Status });
    }
}
