// Stand-in for the host's payroll interface assemblies: the interfaces its managed side calls this library through.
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
        int Clear();
    }

    public interface IInfoPracUnsafe
    {
        int Zeruj();
    }

    public interface IInfoPracSimpleUnsafe
    {
        int Zeruj();
    }

    public interface ITimePeriod
    {
        int Godziny { get; set; }
        int Minuty { get; set; }
    }

    public interface IInfoPracaUnsafe
    {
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
    }

    public interface IHRComponentUnsafe : IDisposable
    {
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
        string Name { get; set; }
        DateTime DataBegin { get; set; }
        DateTime DataEnd { get; set; }
        long FirstByOrder();
        long LastByOrder();
    }

    public interface IInfoPozKsiegUnsafe
    {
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
