// Stand-in for the host's payroll interface assemblies (Sage.PL.Payroll.Interfaces.*): the interfaces its managed side calls this library through.
using System;
using System.Collections.Generic;

namespace Sage.PL.Payroll.Interfaces.Business.Enums
{
    public enum HrValueType { None, Number, Text, Date, Dictionary }

    public enum HrValueFromType { None, Value, Formula, Default }

    public enum SummaryValueCorrect { None, Correct, Corrected }

    public enum SummaryTableCorrect { None, Base, Correction }

    public enum CalendarDayStatusEnum { Normal, Changed }
}

namespace Sage.PL.Payroll.Interfaces.Business
{
    using Sage.PL.Payroll.Interfaces.Business.Enums;

    public interface IInfoDni
    {
        int Robocze { get; set; }
        int Status { get; set; }
        int Clear();
    }

    public interface IInfoPracUnsafe
    {
        long Id { get; set; }
        string Nazwisko { get; set; }
        int Zeruj();
    }

    public interface IInfoPracSimpleUnsafe
    {
        long Id { get; set; }
        string Nazwisko { get; set; }
        int Zeruj();
    }

    public interface ITimePeriod
    {
        int Godziny { get; set; }
        int Minuty { get; set; }
    }

    public interface IInfoPracaUnsafe
    {
        ITimePeriod SumaZw { get; set; }
        ITimePeriod NieobZw { get; set; }
        double KwotaZwD { get; set; }
        int Clear();
    }

    public interface IInfoFirma : IDisposable
    {
        string Nazwa { get; set; }
        string NIP { get; set; }
    }

    public interface ILMD
    {
    }

    public interface IHRValue : IDisposable
    {
        string StrValue { get; set; }
        double Value { get; set; }
        DateTime? BeginDate { get; set; }
        DateTime? EndDate { get; set; }
        bool Blocked { get; set; }
        bool Fixed { get; set; }
        int id_value { get; set; }
    }

    public interface IHRComponentUnsafe : IDisposable
    {
        int AddValue2(int index, bool paczka, bool kopia, bool kopiaForce, DateTime dataPoc, DateTime dataKon);
        int AddValue2(int index, bool paczka, bool kopia, DateTime dataPoc, DateTime dataKon);
        bool GetCalcStateValue(out IHRValue value, DateTime BeginDate);
        void SetEventID(long eventId);
    }

    public interface IHRMgrUnsafe : IDisposable
    {
        void SwitchOnSignals();
        void SwitchOffSignals();
        void RefreshEmployees(IEnumerable<int> employeeIds);
    }

    public interface IMYValuesMgrUnsafe : IDisposable
    {
    }

    public interface IPermissionMgrUnsafe : IDisposable
    {
        bool hasLaw(long prawo);
    }

    public interface ITemplate
    {
        int Flags { get; set; }
        string Name { get; set; }
        int Id { get; set; }
        int Order { get; set; }
    }

    public class ItemNameModel
    {
        public int Code { get; set; }
    }

    public class TemplateModel : ITemplate
    {
        public TemplateModel(ItemNameModel itemNameModel)
        {
            ItemName = itemNameModel;
        }

        public ItemNameModel ItemName { get; }
        public int Flags { get; set; }
        public string Name { get; set; }
        public int Id { get; set; }
        public int Order { get; set; }
    }

    public interface ITemplateMgrUnsafe : IDisposable
    {
        bool HasAccess(int idTemplate);
    }

    public interface IReportMgrUnsafe : IDisposable
    {
    }

    public interface IPeriodItemUnsafe
    {
        long Id { get; set; }
        string Name { get; set; }
        DateTime PeriodBase { get; set; }
        DateTime DataBegin { get; set; }
        DateTime DataEnd { get; set; }
        long FirstByOrder();
        long LastByOrder();
        int Clear();
    }

    public interface IInfoPozKsiegUnsafe
    {
        int Flags { get; set; }
        float Value { get; set; }
        string AccountWn { get; set; }
        long IdComp { get; set; }
        int GetNext();
        int GetPrev();
        int GetAt(long Index);
        int IsParallel();
    }

    public interface IInfoElementZestawu
    {
        long IdZestawu { get; }
        long IdElementu { get; }
        long IdAtrybutu { get; }
        int Numer { get; }
        int Typ { get; }
        long Flagi { get; }
    }

    public interface IInfoElementZestawuUnsafe : IInfoElementZestawu
    {
        new long IdZestawu { get; set; }
        new long IdElementu { get; set; }
        new long IdAtrybutu { get; set; }
        new int Numer { get; set; }
        new int Typ { get; set; }
        new long Flagi { get; set; }
    }

    public interface IZestawMgrUnsafe : IDisposable
    {
        int Load(long idZestawu);
        int Count();
        int GetAt(out IInfoElementZestawu ElementZestawu, int iIndex);
    }

    public interface ISummaryUnsafe : IDisposable
    {
        int GetComponentCount();
        long GetComponent(int nComponentNo);
        int GetGroupCount();
        long GetGroup(int nGroupPeriodNo);
        int DoSummaryGroupBy(long lEmployee, int nComponentNo);
        void AggregateDataGroupBy(int nValueNo);
        void CreateValueArrays(int nArrCount);
        float GetFloatValue(SummaryValueCorrect okresyKor, int nValueNr, SummaryTableCorrect tabKorekta);
        float GetFloatValue(int nArrNo, int nComponentNo, SummaryTableCorrect tabKorekta);
        float GetFloatValue(long lPeriod, int nComponentNo, SummaryTableCorrect tabKorekta);
        int GetDiffArraySize();
        int GetDiffCompIndex(int nComponentNo);
    }

    public interface IWorkMgrUnsafe : IDisposable
    {
        int GetWorkCount();
        void Clear();
    }

    public interface IEmplData
    {
    }
}

namespace Sage.PL.Payroll.Interfaces.Cpp
{
    public interface ICppUserMgr
    {
    }

    public interface ICppTempateMgr
    {
    }

    public interface ICppFormulaParamStack : System.IDisposable
    {
    }

    public interface IMainFrameUnSafe : System.IDisposable
    {
        void StartWaitCursors();
        void StopWaitCursors();
    }
}
