// Stand-in for the host's native engine types (payroll engine, MFC, ATL, STL): opaque unless this library reads their members.
using System;
using System.Runtime.InteropServices;

public struct AFX_MSGMAP { }
public struct BTBASE { }
public struct CAmChainQuery { }
public struct CAmComponentArr { }
public struct CAmDWordSet { }
public struct CAmExtSummary { }
public struct CAmHRComponent { }
public struct CAmHRMgr { }
public struct CAmPeriodMgr { }
public struct CAmQuery { }
public struct CAmSalPeriodArray { }
public struct CAmSalaryComponent { }
public struct CAmSalaryStat { }
public struct CAmSalarySystem { }
public struct CAmSummary { }
public struct CArchive { }
public struct CBtbase { }
public struct CBtbaseSlave { }
public struct CChainItemList { }
public struct CControlObject { }
public struct CDWordArray { }
public struct CElementZestawu { }
public struct CEmpFlags { }
public struct CEmployeeData { }
public struct CEmployeeForm { }
public struct CEmployeeMgr { }
public struct CExportImportFK { }
public struct CExtDateKp { }
public struct CExtStep { }
public struct CFileDokum { }
public struct CFkDateDokum { }
public struct CFormulaParamStack { }
public struct CHRCompReadWay2Switch { }
public struct CIdAndName { }
public struct CKDFAppClassifications { }
public struct CLoadTplFlagsAllQuery { }
public struct CMYPeriodValuesMgr { }
public struct CMxWinFormsObj { }
public struct CObArray { }
public struct CObject { }
public struct CParam { }
public struct CPersonalFilesDocumentsEmplControlObj { }
public struct CPersonalFilesDocumentsEmplWpfTblView { }
public struct CPrivateAmSalarySystem { }
public struct CPtrArray { }
public struct CRapCntrlKp { }
public struct CRecordset { }
public struct CRuntimeClass { }
public struct CSummary { }
public struct CTimeMgr { }
public struct CTimeObjectMgr { }
public struct CTransactionMgr { }
public struct CWorkArray { }
public struct CWpfTblControlObj { }
public struct CWzorzecFlags { }
public struct CZestawArray { }
public struct CZestawArrayBase { }
public struct DATA { }
public struct FIELDINFO { }
public struct GetEmpCoreClass { }
public struct OptiReadMgr { }
public struct StrFactory { }
public struct ZAPIS { }
public struct __POSITION { }
public struct CAmPeriodItemArray { }
public struct ConectedStateProxyHandle { }
public struct ActionChangeInEventHandle { }
public struct DocumentsListHandle { }
public struct CWzorzecFlagsArray { }
public struct EmployeeHandle { }
public struct KsiegowaniaProxyHandle { }
public struct CIdAndNameArray { }
public struct CStringArray { }

public struct CCfgDataList
{
    public struct CNode { }
}

public struct CDocTypeDataList
{
    public struct CNode { }
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
public struct _GUID { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct FF_POC { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct FF_KON { }

[StructLayout(LayoutKind.Sequential, Size = 4)]
public struct FX_DATE { }

/// <summary>
/// Native employee record: the data part (flag word at +42) followed by the template fields.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 192)]
public unsafe struct CAmEmployee
{
    [FieldOffset(44)] public uint Param08;
    [FieldOffset(48)] public ushort EnFlags;
    [FieldOffset(52)] public int IdTmplXx;
    [FieldOffset(56)] public ushort TmplOrder;
    [FieldOffset(60)] public fixed char TmplName[64];
}

/// <summary>
/// One posting line of the host's posting list.
/// </summary>
public struct CPozKsiegElem
{
    public int _flags;
    public double _value;
    public ATL.ATLSQLOB.FF_STR_TYPE _Mnoznik;
    public ATL.ATLSQLOB.FF_STR_TYPE _Konto_WN;
    public ATL.ATLSQLOB.FF_STR_TYPE _Konto_MA;
    public ATL.ATLSQLOB.FF_STR_TYPE _Opis_WN;
    public ATL.ATLSQLOB.FF_STR_TYPE _Opis_MA;
    public int _IdFirmyKlienta;
    public int _IdZakladu;
    public int _IdAttr;
    public int _nrWartosci;
    public int _idUrzeduSkarbowego;
}

public struct mira_collection
{
    public uint _count;
}

/// <summary>
/// The host's list of posting lines with its cursor; -1 is before the first line.
/// </summary>
public struct CPozKsiegElemList
{
    public mira_collection _mira_collection;
    public int _collPos;
}

/// <summary>
/// The host's data-rights manager. m_spr(kind, id, 0) answers whether the current user may use
/// object id of that kind.
/// </summary>
public unsafe struct CPrawaDanychMgr
{
    public int m_spr(int kind, int id, int reserved)
    {
        fixed (CPrawaDanychMgr* self = &this)
        {
            return NativeHeap.State<System.Collections.Generic.HashSet<(int, int)>>(self).Contains((kind, id)) ? 1 : 0;
        }
    }
}

/// <summary>
/// One value of an HR component as the host's engine keeps it.
/// </summary>
public struct CAmHRValue
{
    public double m_dValue;
    public ATL.ATLSQLOB.FF_STR_TYPE m_sValue;
    public ATL.Misc.FF_DATE m_dataPoc;
    public ATL.Misc.FF_DATE m_dataKon;
    public int m_nFlags;
    public int m_lIdValue;
}

public struct PersonalFilesConectedState
{
    public enum State_conection_personal_FILES { Undefined = -1, NoConnected, ToDoMigration, ConnectedLocaly, ConnectedPersonalFilesOnline }
}

public enum eFunActivityType { fatReadPackageX3 = 1004, fatPersonalFiles = 1008 }

public enum ESignalPriority { Normal, High }

public enum signal_mode_t { Post, Send }

namespace std
{
    public struct _Container_base0 { }
    public struct _One_then_variadic_args_t { }
    public struct _Zero_then_variadic_args_t { }
    public struct bjc { }
    public struct bjd { }
    public struct pair_CStringA { }
    public struct allocator_pair_CStringA { }
    public struct bjt { }
    public struct tuple_CStringA { }
    public struct vector_SWaluta { }
    public struct vector_CStringA { }
    public struct _Vector_alloc_CStringA { }
    public struct _Vector_alloc_SWaluta { }
    public struct allocator_SWaluta { }
    public struct _Vector_val_CStringA { }
    public struct allocator_CStringA { }
    public struct _Compressed_pair_SWaluta { }
    public struct _Vector_val_SWaluta { }
    public struct _Compressed_pair_CStringA { }
    public struct dd { }
    public struct dx { }
    public struct basic_string_char { }
    public struct ge { }
    public struct _String_alloc_char { }
    public struct _String_val_char { }
    public struct allocator_char { }
    public struct tuple_empty { }
    public struct piecewise_construct_t { }
    public struct random_access_iterator_tag { }
}

namespace ATL
{
    /// <summary>
    /// ATL string: a 4-byte slot holding the GC handle of its pinned, zero-terminated characters.
    /// </summary>
    public unsafe struct CStringA
    {
        internal int text;

        public override string ToString()
        {
            return text == 0 ? "" : new string((sbyte*)NativeHeap.PinnedText(text));
        }
    }

    public struct CSimpleStringA
    {
        internal int text;
    }

    public struct CComBSTR { }

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    public struct CTime { }
}

namespace ATL.AMOBJ
{
    public struct CAmPeriodFlag { }

    public struct CAmSalPeriod { }

    /// <summary>
    /// Pay period record: id at +0, corrected id at +4, dates at +8, +20, +24, +70, +74 and +78,
    /// flags at +12, type at +14, name at +16, ids from +28 to +62.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 82)]
    public struct CAmPeriodItem { }
}

namespace ATL.Misc
{
    /// <summary>
    /// Date: day at +0, month at +1, year at +2; year 0 is no date.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4)]
    public struct FF_DATE { }
}

namespace ATL.ATLSQLOB
{
    /// <summary>
    /// Database string field: the GC handle of its pinned, zero-terminated characters.
    /// </summary>
    public unsafe struct FF_STR_TYPE
    {
        internal int text;

        public char* Get()
        {
            return (char*)NativeHeap.PinnedText(text);
        }

        public static FF_STR_TYPE Of(string value)
        {
            return new FF_STR_TYPE { text = NativeHeap.PinText((value + "\0").ToCharArray()) };
        }
    }
}

namespace SQL
{
    public struct Factory { }
    public struct Query { }
}

namespace g
{
    public struct bog { }
}

namespace msclr.delegate_map.@internal
{
    public struct ConectedStateProxyFactory { }
    public struct KsiegowaniaProxyFactory { }
}
