/*
 * Connects managed services for employee records and accounting documents with raw native
 * structures whose fields are read and written at fixed byte offsets. The document-status methods
 * ask GetDocumentsPK for a filtered list and fold every document's Status into a single 0, 1 or 2
 * result. Employee loading goes through the global manager returned by GetEmployeeMgrInstance, and
 * some variants first try, or afterwards update, the object returned by GetOptiReadMgr. The
 * Enter/Leave pairs save a global switch into a scope object and later restore it, so they must be
 * called in matched, reverse order. Managed objects are kept reachable from native memory through
 * GCHandles whose value is stored as a 32-bit int in the first field of a handle structure.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using ATL.Misc;
using Forte.Kadry.X3.Structures;
using Symfonia.Common.StructTree.Struct;

internal unsafe partial class Module1
{
  /// <summary>
  /// Returns 0 when the query fails or yields no documents. It returns 1 when every document has
  /// status GE, SE, ER or ST, and 2 as soon as any document has another status. Example: the
  /// statuses GE, XX, ST give 1 after GE, then 2 after XX, and ST leaves it at 2.
  /// </summary>
  internal static int GetDocumentsPkStatusByDocument(int Id)
  {
    IDocumentPK document;
    int nStatus;
    IEnumerator<IDocumentPK> enumerator;
    int return_value;
    IList<IDocumentPK> documents = null;

    enumerator = null;
    document = null;
    int? id_dok = Id;
    Symfonia.Common.Defs.CResult details_result = new Symfonia.Common.Defs.CResult("Zapisywanie dokumentu pk");
    DateTime? data_od, data_do;
    int? id_okres_platniczy;
    id_okres_platniczy = null; data_od = null; data_do = null;
    documents = null;
    // Only the document id filter is set; the period and both dates stay null. GetDocumentsPK
    // fills documents through the ref argument, and its result is merged into details_result so
    // that Error reflects it.
    details_result.Add(Forte.Kadry.X3.FDocumentsPK.GetDocumentsPK(id_dok, id_okres_platniczy, data_od, data_do, ref documents));
    if (details_result.Error)
    {
      return_value = 0;
    }
    else
    {
      nStatus = 0;

      if (documents != null)
      {

        enumerator = documents.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            document = enumerator.Current;
            // Any status outside these four codes sets the result to 2, and nothing later lowers
            // it.
            if (document.Status != "GE" && document.Status != "SE" && document.Status != "ER" &&
              document.Status != "ST")
            {
              nStatus = 2;
            }
            else
            {
              // The guard keeps an earlier 2 from being downgraded to 1 by a later document with a
              // known status.
              if (nStatus < 2) nStatus = 1;
            }
          }
        }
        finally
        {
          // Running the dispose in finally releases the enumerator even when reading a document
          // throws.
          if (enumerator != null) enumerator.Dispose();
        }
        // A non-null but empty list never enters the loop, so it returns the initial 0.
        return_value = nStatus;
      }
      else
      {
        return_value = 0;
      }
    }
    return return_value;
  }

  /// <summary>
  /// Uses the same status fold as GetDocumentsPkStatusByDocument, but the query is filtered by
  /// id_okres_platniczy, with id_dok and both dates left null.
  /// </summary>
  internal static int GetDocumentsPkStatusByPeriod(int Id)
  {
    IDocumentPK document;
    int nStatus;
    IEnumerator<IDocumentPK> enumerator;
    int return_value;
    Symfonia.Common.Defs.CResult details_result;
    IList<IDocumentPK> documents = null;



    details_result = null; enumerator = null; document = null;
    int? id_okres_platniczy = Id;
    details_result = new Symfonia.Common.Defs.CResult("Zapisywanie dokumentu pk");
    DateTime? data_od, data_do;
    int? id_dok;
    id_dok = null; data_od = null; data_do = null;
    documents = null;
    // The result code of the list query decides the error branch; a failed query returns 0, which
    // cannot be told apart from an empty result.
    details_result.Add(Forte.Kadry.X3.FDocumentsPK.GetDocumentsPK(id_dok, id_okres_platniczy, data_od, data_do, ref documents));
    if (details_result.Error)
    {
      return_value = 0;
    }
    else
    {
      nStatus = 0;

      if (documents != null)
      {
        enumerator = documents.GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            document = enumerator.Current;
            if (document.Status != "GE" && document.Status != "SE" && document.Status != "ER" &&
              document.Status != "ST")
            {
              nStatus = 2;
            }
            else
            {
              if (nStatus < 2) nStatus = 1;
            }
          }
        }
        finally
        {
          if (enumerator != null) enumerator.Dispose();
        }
        return_value = nStatus;
      }
      else
      {
        return_value = 0;
      }
    }
    return return_value;

  }

  /// <summary>
  /// Loads the whole dimension map from GetDimForBI and returns the DimOrderBI of the entry keyed
  /// by id_slownika. A query error, a missing key or a null DimOrderBI all give -1. Example: an
  /// entry whose DimOrderBI is 3 returns 3.
  /// </summary>
  internal static int GetBIDimensionForDictionary(int id_slownika)
  {
    int return_value;
    IClasificationDimension dimension;
    Symfonia.Common.Defs.CResult details_result;
    Dictionary<int, IClasificationDimension> dims = null;
    details_result = null; dimension = null;
    dims = null;
    details_result = new Symfonia.Common.Defs.CResult("GetNrWymiaruBIdlaSlownika");
    details_result.Add(Forte.Kadry.X3.FDocumentsPK.GetDimForBI(ref dims));
    if (details_result.Error)
    {
      return_value = -1;
    }
    else
    {
      dimension = null;
      // The && short-circuits, so dimension is only dereferenced after TryGetValue has found the
      // key.
      if ((((dims.TryGetValue(id_slownika, out dimension)) && (dimension.DimOrderBI != null)))) return_value = dimension.DimOrderBI.Value; else return_value = -1;
    }
    return return_value;
  }

  /// <summary>
  /// Arg is not used; the structure is passed to zjd as an FX_DATE together with 0.
  /// </summary>
  internal static FF_KON* ConstructKon(FF_KON* this_, int Arg)
  {
    zjd((FX_DATE*)this_, 0);
    return this_;
  }

  /// <summary>
  /// Stores the value as an int at offset 451 and writes 1 into the int at offset 455 in the same
  /// call.
  /// </summary>
  internal static void SetOnceOpenType(BTBASE* this_, uint nOnceOpenType)
  {
    *(int*)((nint)this_ + 451) = (int)nOnceOpenType;
    *(int*)((nint)this_ + 455) = 1;
  }

  internal static sbyte* GetBtbaseText(CBtbase* this_)
  {
    // Hands the CSimpleStringA embedded at offset 160 to ajgq and returns what it gives.
    return ajgq((ATL.CSimpleStringA*)((nint)this_ + 160));
  }

  internal static int GetBtbaseDefault(CBtbase* this_)
  {
    return 0;
  }

  internal static void DestroyBtbaseSlave(CBtbaseSlave* this_)
  {
    akge((CBtbase*)this_);
  }

  /// <summary>
  /// A nonzero nBaseId is returned unchanged. Zero falls back to the int stored at offset 204.
  /// </summary>
  internal static int ResolveBaseId(CBtbase* this_, int nBaseId)
  {
    int baseId;
    if (nBaseId != 0) baseId = nBaseId; else baseId = *(int*)((nint)this_ + 204);
    return baseId;
  }

  internal static int CheckBaseRight(CBtbase* this_, int nBaseId, CControlObject* pUser)
  {
    // The default at offset 204 is substituted before ResolveBaseId is called, so ResolveBaseId
    // sees zero only when that stored default is itself zero.
    if (nBaseId == 0)
    {
      nBaseId = *(int*)((nint)this_ + 204);
    }
    return ajtk((CControlObject*)this_, 1011, (uint)ResolveBaseId(this_, nBaseId), pUser);
  }

  internal static DATA* GetExtStepData(CExtStep* this_)
  {
    // Reads a 32-bit int at offset 167 and reinterprets it as a DATA pointer.
    return (DATA*)*(int*)((nint)this_ + 167);
  }

  /// <summary>
  /// Fixed sizes: 64 here and 16 in GetSmallQuerySize. GetChainQuerySize and GetTplFlagsQuerySize
  /// forward to these two.
  /// </summary>
  internal static int GetDefaultQuerySize(CAmQuery* this_)
  {
    return 64;
  }

  internal static int GetSmallQuerySize(CAmQuery* this_)
  {
    return 16;
  }

  internal static int GetChainQuerySize(CAmChainQuery* this_, CAmQuery* query)
  {
    return GetDefaultQuerySize(query);
  }

  internal static int GetRecordsetInt(CRecordset* rs, short iField)
  {
    return acla(rs, iField);
  }

  /// <summary>
  /// Writes the field value through x and also returns it, so callers can use either.
  /// </summary>
  internal static int ReadRecordsetInt(int* x, CRecordset* rs, short iField)
  {
    *x = GetRecordsetInt(rs, iField);
    return *x;
  }

  internal static ATL.CStringA* GetFactoryText(SQL.Factory* this_)
  {
    return adrp((StrFactory*)this_);
  }

  internal static SQL.Query* ConstructQuery(SQL.Query* this_)
  {
    agfs((SQL.Factory*)this_);
    return this_;
  }

  internal static void DestroyFactory(SQL.Factory* this_)
  {
    adrt((StrFactory*)this_);
  }

  /// <summary>
  /// Looks up the field descriptor for nField and then its data area, and throws a user exception
  /// if either is null. Only after both checks does it copy the raw bytes of the GUID into the
  /// field.
  /// </summary>
  internal static void SetDataGuidForKey(DATA* pKeyData, ushort nField, _GUID* rGuid)
  {
    FIELDINFO *pField = akgc(pKeyData, nField);
    if (pField == null) AfxThrowUserException();
    void *pData = (void*)akgb(pKeyData, pField);
    if (pData == null) AfxThrowUserException();
    memcpy(pData, rGuid, (uint)sizeof(_GUID));
  }

  /// <summary>
  /// Tests the high bit (0x8000) of the ushort at offset 42 and returns 1 or 0. HandleEmployeeGuid
  /// uses this to choose between agix and agiy.
  /// </summary>
  internal static int IsEmployeeDataFlagSet(CEmployeeData* this_)
  {
    int flagSet;
    if ((*(ushort*)((nint)this_ + 42) & 32768) != 0)
    {
      flagSet = 1;
    }
    else
    {
      flagSet = 0;
    }
    return flagSet;
  }

  internal static CEmployeeMgr* GetEmployeeMgrInstance()
  {
    return tuk;
  }

  internal static OptiReadMgr* GetOptiReadMgr()
  {
    return zgm;
  }

  /// <summary>
  /// Saves the current zil in the first int of the scope object before changing anything, so
  /// LeaveReadWay2Switch can restore it. zij is set here but is not restored on leave.
  /// </summary>
  internal static CHRCompReadWay2Switch* EnterReadWay2Switch(CHRCompReadWay2Switch* this_, int nOn, int nFillCache)
  {
    *(int*)this_ = zil;
    // Nothing changes when zik is 0. When zik is 1, the switch always turns on; for any other
    // nonzero zik, it turns on only if nOn is nonzero. Example: zik 2 with nOn 0 leaves zil
    // unchanged, and zik 2 with nOn 1 sets it to 1.
    if (zik != 0 && (zik == 1 || nOn != 0))
    {
      zil = 1;
      zij = nFillCache;
    }
    return this_;
  }

  internal static void LeaveReadWay2Switch(CHRCompReadWay2Switch* this_)
  {
    zil = *(int*)this_;
  }

  /// <summary>
  /// Unlike the read-way switch, this replaces tua unconditionally after saving the old value into
  /// the scope object.
  /// </summary>
  internal static GetEmpCoreClass* EnterGetEmpCore(GetEmpCoreClass* this_, int m_bGetEmpCore)
  {
    *(int*)this_ = tua;
    tua = m_bGetEmpCore;
    return this_;
  }

  internal static void LeaveGetEmpCore(GetEmpCoreClass* this_)
  {
    tua = *(int*)this_;
  }

  internal static void DestroyTplFlagsQuery(CLoadTplFlagsAllQuery* this_)
  {
    akff((CAmChainQuery*)this_);
  }

  internal static int GetTplFlagsQuerySize(CLoadTplFlagsAllQuery* this_, CAmQuery* query)
  {
    return GetSmallQuerySize(query);
  }

  /// <summary>
  /// Field 2 is exchanged with the 4-byte value at offset 4, and field 1 with the 2-byte value at
  /// offset 8. The direction is left to ExchData through bGet.
  /// </summary>
  internal static void ExchangeEmpFlags(CEmpFlags* this_, DATA* pDATA, int bGet)
  {
    ExchData(pDATA, 2, (uint*)((nint)this_ + 4), bGet, 4);
    ExchData(pDATA, 1, (ushort*)((nint)this_ + 8), bGet, 2);
  }

  internal static CRuntimeClass* GetEmpFlagsRuntimeClass()
  {
    return akfa();
  }

  internal static CEmployeeMgr* GetEmployeeMgr()
  {
    return GetEmployeeMgrInstance();
  }

  /// <summary>
  /// With no manager instance, it returns 0 without trying. Otherwise it calls aghz with the
  /// trailing arguments 0, 0; LoadEmployeeFull differs only in passing 1, 0.
  /// </summary>
  internal static int LoadEmployee(CAmEmployee* cEmpl, uint dwId)
  {
    int return_value;
    if (GetEmployeeMgrInstance() != null)
    {
      return_value = aghz(GetEmployeeMgrInstance(), cEmpl, dwId, 0, 0);
    }
    else
    {
      return_value = 0;
    }
    return return_value;
  }

  internal static int LoadEmployeeFull(CAmEmployee* cEmpl, uint dwId)
  {
    int return_value;
    if (GetEmployeeMgrInstance() != null)
    {
      return_value = aghz(GetEmployeeMgrInstance(), cEmpl, dwId, 1, 0);
    }
    else
    {
      return_value = 0;
    }
    return return_value;
  }

  /// <summary>
  /// A nonzero answer from akey on the OptiReadMgr counts as success, and the manager is not asked.
  /// Only on a zero answer does it call aghz with 0, 1.
  /// </summary>
  internal static int LoadEmployeeCached(CAmEmployee* cEmpl, uint dwId)
  {
    int return_value;
    if (GetEmployeeMgrInstance() == null)
    {
      return_value = 0;
    }
    else if (akey(GetOptiReadMgr(), dwId, cEmpl) != 0)
    {
      return_value = 1;
    }
    else if (aghz(GetEmployeeMgrInstance(), cEmpl, dwId, 0, 1) != 0)
    {
      return_value = 1;
    }
    else
    {
      return_value = 0;
    }
    return return_value;
  }

  /// <summary>
  /// Same first step as LoadEmployeeCached. On a miss, it loads through LoadEmployee and, only if
  /// that succeeds, passes the id and employee to akex before returning 1.
  /// </summary>
  internal static int LoadEmployeeAndCache(CAmEmployee* cEmpl, uint dwId)
  {
    int return_value;
    if (GetEmployeeMgrInstance() == null)
    {
      return_value = 0;
    }
    else if (akey(GetOptiReadMgr(), dwId, cEmpl) != 0)
    {
      return_value = 1;
    }
    else
    {
      GetEmployeeMgrInstance();
      GetEmployeeMgrInstance();
      if (LoadEmployee(cEmpl, dwId) != 0)
      {
        akex(GetOptiReadMgr(), dwId, cEmpl);
        return_value = 1;
      }
      else
      {
        return_value = 0;
      }
    }
    return return_value;
  }

  internal static void DestroyQuery(SQL.Query* this_)
  {
    DestroyFactory((SQL.Factory*)this_);
  }

  /// <summary>
  /// An id of 0 returns 0 without any query. Otherwise it looks up the employee by an identifier
  /// built from the id and Guid.Empty, and returns 1 only when the call succeeds and yields a
  /// non-null employee. _this is not used.
  /// </summary>
  internal static int EmployeeExists(CEmployeeMgr* _this, uint dwIdCore)
  {
    int return_value;
    Symfonia.Common.Defs.CResult result = null;
    Symfonia.Common.Subjects.Employees.IEmployee employee = null;

    if (dwIdCore == 0)
    {
      return_value = 0;
    }
    else
    {
      result = new Symfonia.Common.Defs.CResult("Odczyt pracownika");

      employee = null;
      result.Check(Symfonia.Common.Subjects.Employees.FEmployees.GetEmployee(new Symfonia.Common.Defs.CIdentifier((int)dwIdCore, Guid.Empty), out employee));
      if ((!result.Success) || (employee == null))
      {
        return_value = 0;
      }
      else
      {
        return_value = 1;
      }
    }
    return return_value;
  }

  /// <summary>
  /// Follows the same rules as EmployeeExists, using the person lookup instead of the employee
  /// lookup.
  /// </summary>
  internal static int PersonExists(CEmployeeMgr* _this, uint dwIdCore)
  {
    int return_value;

    Symfonia.Common.Defs.CResult result = null;
    Symfonia.Common.Subjects.Persons.IPerson person = null;

    if (dwIdCore == 0)
    {
      return_value = 0;
    }
    else
    {
      result = new Symfonia.Common.Defs.CResult("Odczyt osoby");

      person = null;
      result.Check(Symfonia.Common.Subjects.Persons.FPersons.GetPerson(new Symfonia.Common.Defs.CIdentifier((int)dwIdCore, Guid.Empty), out person));
      if ((!result.Success) || (person == null))
      {
        return_value = 0;
      }
      else
      {
        return_value = 1;
      }
    }
    return return_value;
  }

  /// <summary>
  /// FillEmployeeIdsOn and FillEmployeeIdsOff differ only in the 1 or 0 they pass as the second
  /// argument to agis.
  /// </summary>
  internal static void FillEmployeeIdsOn(CEmployeeMgr* _this, ushort wEksport, CAmEmployee* pEmpl, CDWordArray* dwIdArr)
  {
    agis(_this, 1, wEksport, pEmpl, dwIdArr);
  }

  internal static void FillEmployeeIdsOff(CEmployeeMgr* _this, ushort wEksport, CAmEmployee* pEmpl, CDWordArray* dwIdArr)
  {
    agis(_this, 0, wEksport, pEmpl, dwIdArr);
  }

  /// <summary>
  /// A null employee returns 0. Otherwise the flag bit tested by IsEmployeeDataFlagSet decides
  /// whether agix or agiy handles the GUID string.
  /// </summary>
  internal static int HandleEmployeeGuid(CEmployeeMgr* _this, ATL.CStringA* strGuid, CAmEmployee* pEmpl)
  {
    int return_value;
    if (pEmpl == null)
    {
      return_value = 0;
    }
    else if (IsEmployeeDataFlagSet((CEmployeeData*)pEmpl) != 0)
    {
      return_value = agix(_this, strGuid, pEmpl);
    }
    else
    {
      return_value = agiy(_this, strGuid, pEmpl);
    }
    return return_value;
  }

  /// <summary>
  /// Writes the group id as an int at offset 316 and the type as a ushort at offset 320.
  /// </summary>
  internal static void SetEmployeeGroup(CEmployeeMgr* this_, uint groupId, ushort groupType)
  {
    *(int*)((nint)this_ + 316) = (int)groupId;
    *(ushort*)((nint)this_ + 320) = groupType;
  }

  /// <summary>
  /// Both RegisterEmployeeData and RegisterEmployeeDataCopy call agjf with 0 as the third argument.
  /// </summary>
  internal static uint RegisterEmployeeData(CEmployeeMgr* this_, CEmployeeData* pEmpl)
  {
    return agjf(this_, pEmpl, 0);
  }

  internal static uint RegisterEmployeeDataCopy(CEmployeeMgr* this_, CEmployeeData* pEmpl)
  {
    return agjf(this_, pEmpl, 0);
  }

  internal static void DestroyWzorzecFlagsArray(CWzorzecFlagsArray* this_)
  {
    ajlk((CPtrArray*)this_);
  }


  /// <summary>
  /// Rebuilds the GCHandle from the int stored in the first field and casts its Target. A null
  /// target returns null; a target of another type throws InvalidCastException. A zeroed field, as
  /// left by FreeEmployeeHandle, makes the conversion to GCHandle throw.
  /// </summary>
  [SecuritySafeCritical]
  internal static Symfonia.Common.Subjects.Employees.IEmployee GetEmployeeHandleTarget(EmployeeHandle* this_)
  {
    IntPtr gc_handle_ptr = new IntPtr(*(int*)this_);

    GCHandle t_gc_handle = (GCHandle)gc_handle_ptr;
    return (Symfonia.Common.Subjects.Employees.IEmployee)(t_gc_handle.Target);
  }

  [SecuritySafeCritical]
  internal static Symfonia.Common.Subjects.Employees.IEmployee GetEmployeeHandleTargetConst(EmployeeHandle* this_)
  {
    IntPtr gc_handle_ptr = new IntPtr(*(int*)this_);

    GCHandle t_gc_handle = (GCHandle)gc_handle_ptr;
    return (Symfonia.Common.Subjects.Employees.IEmployee)(t_gc_handle.Target);
  }


  /// <summary>
  /// Replaces the target of the existing handle in place; no new handle is allocated, so the stored
  /// int stays valid.
  /// </summary>
  [SecurityCritical, DebuggerStepThrough]
  internal static EmployeeHandle* SetEmployeeHandleTarget(EmployeeHandle* this_, Symfonia.Common.Subjects.Employees.IEmployee t)
  {
    IntPtr gc_handle_ptr = new IntPtr(*(int*)this_);

    GCHandle t_gc_handle = (GCHandle)gc_handle_ptr;
    t_gc_handle.Target = t;
    return this_;
  }

  /// <summary>
  /// Frees the handle and zeroes the stored int. After this, the get and set helpers throw until
  /// AllocEmployeeHandle runs again.
  /// </summary>
  [SecurityCritical, DebuggerStepThrough]
  internal static void FreeEmployeeHandle(EmployeeHandle* this_)
  {
    IntPtr gc_handle_ptr = new IntPtr(*(int*)this_);

    GCHandle t_gc_handle = (GCHandle)gc_handle_ptr;
    t_gc_handle.Free();
    *(int*)this_ = 0;
  }

  /// <summary>
  /// GCHandle.Alloc keeps t reachable until FreeEmployeeHandle is called, so each allocation must
  /// be paired with exactly one free.
  /// </summary>
  internal static EmployeeHandle* AllocEmployeeHandle(EmployeeHandle* this_, Symfonia.Common.Subjects.Employees.IEmployee t)
  {
    IntPtr gc_handle_ptr = (IntPtr)GCHandle.Alloc(t);

    *(int*)this_ = (int)gc_handle_ptr;
    return this_;
  }

  internal static int AddWzorzecFlags(CWzorzecFlagsArray* this_, CWzorzecFlags* newElement)
  {
    return agcn((CPtrArray*)this_, newElement);
  }

  internal static CWzorzecFlags* GetWzorzecFlagsAt(CWzorzecFlagsArray* this_, int nIndex)
  {
    return (CWzorzecFlags*)aarp((CPtrArray*)this_, nIndex);
  }

  /// <summary>
  /// By default, the characters start at the structure itself. When zqy returns true, the first int
  /// is instead taken as an address and passed through zqz.
  /// </summary>
  internal static sbyte* GetStringData(std._String_val_char* this_)
  {
    sbyte *Ptr = (sbyte*)this_;
    if (zqy(this_))
    {
      Ptr = zqz(*(int*)this_);
    }
    return Ptr;
  }

  internal static void ConstructStringAllocator(std._String_alloc_char* this_, std.allocator_char* _Al)
  {
    CopyAllocator(akzw(this_), _Al);
  }

  /// <summary>
  /// Copies the 24-byte value block of _Right over that of this_ as raw bytes, then calls afpm on
  /// _Right. The tag argument is not used.
  /// </summary>
  internal static void MoveAssignString(std.basic_string_char* this_, std.basic_string_char* _Right, std.dd tag)
  {
    std._String_val_char *rightValue = zlq((std._String_alloc_char*)_Right);
    byte *destination = (byte*)ForwardStringValue(zlq((std._String_alloc_char*)this_));
    byte *source = (byte*)ForwardStringValue(rightValue);
    memcpy(destination, source, 24);
    afpm(_Right);
  }

  internal static SQL.Factory* AppendToFactory(SQL.Factory* os, g.bog* value)
  {
    AppendToStrFactory((StrFactory*)os, value);
    return os;
  }

  /// <summary>
  /// The Forward* helpers return their argument unchanged.
  /// </summary>
  internal static std._String_val_char* ForwardStringValue(std._String_val_char* _Val)
  {
    return _Val;
  }

  internal static std.basic_string_char* ForwardBasicStringValue(std.basic_string_char* _Val)
  {
    return _Val;
  }

  internal static std.basic_string_char* ForwardBasicStringArg(std.basic_string_char* _Arg)
  {
    return _Arg;
  }

  internal static std.allocator_char* ForwardAllocator(std.allocator_char* _Arg)
  {
    return _Arg;
  }

  /// <summary>
  /// Delegates to the three-argument overload, which only forwards _Right and leaves _Left
  /// untouched.
  /// </summary>
  internal static void CopyAllocator(std.allocator_char* _Left, std.allocator_char* _Right)
  {
    std.dd tag = default(std.dd);
    CopyAllocator(_Left, _Right, tag);
  }

  internal static StrFactory* AppendToStrFactory(StrFactory* Buf, g.bog* Value)
  {
    aduq((std.ge*)Buf, (sbyte*)Value);
    return Buf;
  }

  internal static void CopyAllocator(std.allocator_char* _Left, std.allocator_char* _Right, std.dd tag)
  {
    ForwardAllocator(_Right);
  }

  internal static void ReadFirstRecordsetInt(int* Value, CRecordset* rs)
  {
    ReadRecordsetInt(Value, rs, 0);
  }

  /// <summary>
  /// Sets _Count bytes to _Ch and returns _First, because memset returns its destination.
  /// </summary>
  internal static sbyte* FillChars(sbyte* _First, uint _Count, sbyte _Ch)
  {
    return (sbyte*)memset(_First, _Ch, _Count);
  }

  /// <summary>
  /// A null source leaves a null BSTR (0). Otherwise the string is copied with SysAllocString, and
  /// when ztr reports true for the result, zsz is called with the fixed code.
  /// </summary>
  internal static ATL.CComBSTR* ConstructComBstr(ATL.CComBSTR* this_, char* pSrc)
  {
    if (pSrc == null)
    {
      *(int*)this_ = 0;
    }
    else
    {
      *(int*)this_ = (int)SysAllocString(pSrc);
      if (ztr(this_))
      {
        zsz(-2147024882);
      }
    }
    return this_;
  }

  internal static char* GetBstr(ATL.CComBSTR* this_)
  {
    return (char*)*(int*)this_;
  }

  /// <summary>
  /// Returns null if either buffer is null. The terminator is written first so that lpw holds an
  /// empty string even when conversion fails.
  /// </summary>
  internal static char* AtlA2WHelper(char* lpw, sbyte* lpa, int nChars, uint acp)
  {
    char *result;

    if (lpw != null && lpa != null)
    {
      *(short*)lpw = 0;
      // A length of -1 makes MultiByteToWideChar convert through the terminating null. nChars is
      // the capacity of lpw in characters, and a result of 0 means failure.
      int nConverted = MultiByteToWideChar(acp, 0, lpa, -1, lpw, nChars);
      if (nConverted != 0)
        result = lpw;
      else
        result = null;
    }
    else
    {
      result = null;
    }
    return result;
  }

  /// <summary>
  /// Adds the id to the set embedded at offset 1161 through akgo.
  /// </summary>
  internal static void AddDocumentId(CFileDokum* _this, uint dwId)
  {
    akgo((CAmDWordSet*)((CFileDokum*)((nint)_this + 1161)), dwId);
  }

  /// <summary>
  /// Clears the int at offset 1185 before the export runs. A positive akgl result maps to 1; zero
  /// or a negative result maps to -1.
  /// </summary>
  internal static int ExportFkDateDocuments(CFkDateDokum* _this, int bRaport, int bSumuj)
  {
    *(int*)((CFkDateDokum*)((nint)_this + 1185)) = 0;
    int return_value;
    int nRes = akgl((CExportImportFK*)_this, bRaport, bSumuj);
    if (nRes <= 0)
    {
      return_value = -1;
    }
    else
    {
      return_value = 1;
    }
    return return_value;
  }

  internal static int IsFkDateDokumEnabled(CFkDateDokum* _this)
  {
    return 1;
  }

  /// <summary>
  /// Runs ziv on the two FF_DATE members at offsets 59 and 63.
  /// </summary>
  internal static ZAPIS* ConstructZapis(ZAPIS* _this)
  {
    ziv((FF_DATE*)((ZAPIS*)((nint)_this + 59)));
    ziv((FF_DATE*)((ZAPIS*)((nint)_this + 63)));
    return _this;
  }

  /// <summary>
  /// The current count at offset 8 is used as the insertion index and returned. Example: with 5
  /// elements, the new one goes to index 5 and 5 is returned.
  /// </summary>
  internal static int AddToObArray(CObArray* this_, CObject* newElement)
  {
    int Ptr = *(int*)((CObArray*)((nint)this_ + 8));
    akgg((CObArray*)this_, Ptr, newElement);
    return Ptr;
  }

  internal static int GetObArraySize(CObArray* this_)
  {
    return *(int*)((CObArray*)((nint)this_ + 8));
  }

  internal static CRuntimeClass* GetWinFormsRuntimeClass()
  {
    return ahkb();
  }

  internal static AFX_MSGMAP* GetKsiegowaniaMessageMap(CLR_KD.CWinFormsKsiegowaniaObj* this_)
  {
    return agnb();
  }

  /// <summary>
  /// OnPrintPK and OnExportPK both forward to agnh; only the boolean differs, false for print and
  /// true for export.
  /// </summary>
  internal static void OnPrintPK(CLR_KD.CWinFormsKsiegowaniaObj* this_, object sender, EventArgs e)
  {
    agnh(this_, false);
  }

  internal static void OnExportPK(CLR_KD.CWinFormsKsiegowaniaObj* this_, object sender, EventArgs e)
  {
    agnh(this_, true);
  }

  /// <summary>
  /// On attach, and only when the control pointer at offset 160 is nonzero, wires both control
  /// events to the same lazily created proxy and sets the cooperation flag. The base ahkk call runs
  /// on every call, including detach.
  /// </summary>
  internal static void OnAttach(CLR_KD.CWinFormsKsiegowaniaObj* this_, int bAttached)
  {
    Forte.Kadry.X3.UI.AccountingDocumentsControl ctrl = null;
    if (bAttached != 0 && *(int*)((nint)this_ + 160) != 0)
    {
      ctrl = (Forte.Kadry.X3.UI.AccountingDocumentsControl)abbs(*(int*)((nint)this_ + 160));
      ctrl.PrintEvent += new EventHandler(GetDelegateProxy((msclr.delegate_map.@internal.KsiegowaniaProxyFactory*)((nint)this_ + 177), this_).PrintPK);
      ctrl.ExportEvent += new EventHandler(GetDelegateProxy((msclr.delegate_map.@internal.KsiegowaniaProxyFactory*)((nint)this_ + 177), this_).ExportPK);
      ajmi();
      // Cooperation is on when abfp reports 3 or agem is true, and in addition ajro grants
      // fatReadPackageX3.
      if ((abfp(ajnc(), 155, 0) == 3 || agem()) && ajro(eFunActivityType.fatReadPackageX3) != 0)
      {
        ctrl.SetCooperationX3(true);
      }
      else
      {
        ctrl.SetCooperationX3(false);
      }
    }
    ahkk((CMxWinFormsObj*)this_, bAttached);
  }

  internal static int GetKsiegowaniaState(CLR_KD.CWinFormsKsiegowaniaObj* this_)
  {
    return ahkm((CMxWinFormsObj*)this_);
  }

  /// <summary>
  /// Creates the proxy on first use and stores it in the handle at offset 4, so later calls reuse
  /// the same proxy. That handle must already be allocated, for example by AllocProxyHandle,
  /// because a zeroed handle throws on conversion.
  /// </summary>
  internal static CLR_KD.CWinFormsKsiegowaniaObj.delegate_proxy_type GetDelegateProxy(msclr.delegate_map.@internal.KsiegowaniaProxyFactory* this_, CLR_KD.CWinFormsKsiegowaniaObj* pNativeTarget)
  {
    if (GetProxyHandleTargetConst((KsiegowaniaProxyHandle*)((nint)this_ + 4)) == null)
    {
      SetProxyHandleTarget((KsiegowaniaProxyHandle*)((nint)this_ + 4), new CLR_KD.CWinFormsKsiegowaniaObj.delegate_proxy_type(pNativeTarget));
    }
    return GetProxyHandleTargetConst((KsiegowaniaProxyHandle*)((nint)this_ + 4));
  }

  [SecuritySafeCritical]
  internal static CLR_KD.CWinFormsKsiegowaniaObj.delegate_proxy_type GetProxyHandleTarget(KsiegowaniaProxyHandle* this_)
  {
    IntPtr gc_handle_ptr = new IntPtr(*(int*)this_);

    GCHandle t_gc_handle = (GCHandle)gc_handle_ptr;
    return (CLR_KD.CWinFormsKsiegowaniaObj.delegate_proxy_type)(t_gc_handle.Target);
  }

  [SecuritySafeCritical]
  internal static CLR_KD.CWinFormsKsiegowaniaObj.delegate_proxy_type GetProxyHandleTargetConst(KsiegowaniaProxyHandle* this_)
  {
    IntPtr gc_handle_ptr = new IntPtr(*(int*)this_);

    GCHandle t_gc_handle = (GCHandle)gc_handle_ptr;
    return (CLR_KD.CWinFormsKsiegowaniaObj.delegate_proxy_type)(t_gc_handle.Target);
  }

  [SecurityCritical, DebuggerStepThrough]
  internal static KsiegowaniaProxyHandle* SetProxyHandleTarget(KsiegowaniaProxyHandle* this_, CLR_KD.CWinFormsKsiegowaniaObj.delegate_proxy_type t)
  {
    IntPtr gc_handle_ptr = new IntPtr(*(int*)this_);

    GCHandle t_gc_handle = (GCHandle)gc_handle_ptr;
    t_gc_handle.Target = t;
    return this_;
  }

  [SecurityCritical, DebuggerStepThrough]
  internal static void FreeProxyHandle(KsiegowaniaProxyHandle* this_)
  {
    IntPtr gc_handle_ptr = new IntPtr(*(int*)this_);

    GCHandle t_gc_handle = (GCHandle)gc_handle_ptr;
    t_gc_handle.Free();
    *(int*)this_ = 0;
  }

  /// <summary>
  /// Allocates the handle with a null target so that GetDelegateProxy can detect that no proxy
  /// exists yet and set one later.
  /// </summary>
  [SecuritySafeCritical, DebuggerStepThrough]
  internal static KsiegowaniaProxyHandle* AllocProxyHandle(KsiegowaniaProxyHandle* this_)
  {
    IntPtr gc_handle_ptr = (IntPtr)GCHandle.Alloc(null);

    *(int*)this_ = (int)gc_handle_ptr;
    return this_;
  }

  /// <summary>
  /// Example: a year of 10000 at offset 2 returns 1, and 9999 returns 0.
  /// </summary>
  internal static int IsYearBeyondMax(FF_DATE* this_)
  {
    int beyondMax;
    if (*(short*)((nint)this_ + 2) <= 9999)
    {
      beyondMax = 0;
    }
    else
    {
      beyondMax = 1;
    }
    return beyondMax;
  }

  /// <summary>
  /// The low four bits (mask 15) hold the type, and mask 7936 (0x1F00) keeps bits 8 to 12 as flags.
  /// </summary>
  internal static ushort GetParamType(CParam* this_)
  {
    return (ushort)(*(ushort*)((nint)this_ + 16) & 15);
  }

  internal static ushort GetParamTypeFlags(CParam* this_)
  {
    return (ushort)(*(ushort*)((nint)this_ + 16) & 7936);
  }

  /// <summary>
  /// Returns 1 for types 2, 4 or 6, or when flag 2048 is set. Example: the value 0x0803 has type 3
  /// but flag 0x0800, so it returns 1.
  /// </summary>
  internal static int IsParamSpecial(CParam* this_)
  {
    int return_value;
    if (GetParamType(this_) != 2 && GetParamType(this_) != 4 && GetParamType(this_) != 6 && (GetParamTypeFlags(this_) & 2048) == 0)
    {
      return_value = 0;
    }
    else
    {
      return_value = 1;
    }
    return return_value;
  }

  /// <summary>
  /// Returns 4096 rather than 1 when the bit is set, so callers should test for nonzero.
  /// </summary>
  internal static int GetParamExtraFlag(CParam* this_)
  {
    return GetParamTypeFlags(this_) & 4096;
  }

  /// <summary>
  /// CIdAndName is an int at offset 0 followed by a CStringA at offset 4, 8 bytes in all, which
  /// matches the array stride used below.
  /// </summary>
  internal static CIdAndName* ConstructIdAndName(CIdAndName* this_)
  {
    ajgy((ATL.CStringA*)((nint)this_ + 4));
    return this_;
  }

  internal static CKDFAppClassifications* ConstructClassifications(CKDFAppClassifications* this_)
  {
    return this_;
  }

  internal static void DestroyClassifications(CKDFAppClassifications* this_)
  {
  }

  internal static void DestroyIdAndName(CIdAndName* this_)
  {
    ajgr((ATL.CStringA*)((nint)this_ + 4));
  }

  /// <summary>
  /// Copies the int field and copy-constructs the string from the other object's string.
  /// </summary>
  internal static CIdAndName* ConstructIdAndName(CIdAndName* this_, CIdAndName* other)
  {
    *(int*)this_ = *(int*)other;
    ajgy((ATL.CStringA*)((nint)this_ + 4), (ATL.CStringA*)((nint)other + 4));
    return this_;
  }

  /// <summary>
  /// Bit 0 of flags selects whether the 8-byte storage is freed after the destructor. Without that
  /// bit the object is only destroyed in place.
  /// </summary>
  internal static void* DeleteIdAndName(CIdAndName* this_, uint flags)
  {
    DestroyIdAndName(this_);
    if ((flags & 1) != 0)
    {
      delete((void*)this_, 8);
    }
    return this_;
  }

  /// <summary>
  /// Uses these fields: the data pointer at offset 4, the size at 8, the capacity at 12 and the
  /// grow-by at 16. A negative size throws; a negative nGrowBy keeps the stored grow-by.
  /// </summary>
  internal static void SetIdAndNameArraySize(CIdAndNameArray* this_, int nNewSize, int nGrowBy)
  {
    if (nNewSize < 0) AfxThrowInvalidArgException();
    if (nGrowBy >= 0)
    {
      *(int*)((nint)this_ + 16) = nGrowBy;
    }
    int nNewMax;
    CIdAndName *pNewData;
    if (nNewSize == 0)
    {
      // A size of 0 destroys every element and frees the buffer; size and capacity are reset even
      // when no buffer existed.
      if (*(int*)((nint)this_ + 4) != 0)
      {
        for (int i = 0; i < *(int*)((nint)this_ + 8); ++i)
          DeleteIdAndName((CIdAndName*)(*(int*)((nint)this_ + 4) + i * 8), 0);
        ajgs((void*)*(int*)((nint)this_ + 4));
        *(int*)((nint)this_ + 4) = 0;
      }
      *(int*)((nint)this_ + 12) = 0;
      *(int*)((nint)this_ + 8) = 0;
    }
    else
    {
      if (*(int*)((nint)this_ + 4) == 0)
      {
        int nAllocCount;
        // The first allocation reserves max(nNewSize, grow-by) slots, zero-fills them and
        // constructs only the first nNewSize.
        if (nNewSize > *(int*)((nint)this_ + 16))
        {
          nAllocCount = nNewSize;
        }
        else
        {
          nAllocCount = *(int*)((nint)this_ + 16);
        }
        uint nAllocSize = (uint)nAllocCount;
        byte *pAllocated = (byte*)ajkh(nAllocSize * 8);
        *(int*)((nint)this_ + 4) = (int)pAllocated;
        memset((void*)*(int*)((nint)this_ + 4), 0, nAllocSize * 8);
        for (int n = 0; n < nNewSize; ++n)
          ConstructIdAndName((CIdAndName*)@new(8, (void*)(*(int*)((nint)this_ + 4) + n * 8)));
        *(int*)((nint)this_ + 8) = nNewSize;
        *(int*)((nint)this_ + 12) = (int)nAllocSize;
      }
      else if (nNewSize <= *(int*)((nint)this_ + 12))
      {
        // Within capacity, added slots are zeroed and constructed, and surplus elements are
        // destroyed in place without freeing memory.
        if (nNewSize > *(int*)((nint)this_ + 8))
        {
          memset((void*)(*(int*)((nint)this_ + 4) + *(int*)((nint)this_ + 8) * 8), 0, (uint)((nNewSize - *(int*)((nint)this_ + 8)) * 8));
          for (int n = 0; n < nNewSize - *(int*)((nint)this_ + 8); ++n)
            ConstructIdAndName((CIdAndName*)@new(8, (void*)(*(int*)((nint)this_ + 4) + *(int*)((nint)this_ + 8) * 8 + n * 8)));
        }
        else if (*(int*)((nint)this_ + 8) > nNewSize)
        {
          for (int j = 0; j < *(int*)((nint)this_ + 8) - nNewSize; ++j)
            DeleteIdAndName((CIdAndName*)(*(int*)((nint)this_ + 4) + nNewSize * 8 + j * 8), 0);
        }
        *(int*)((nint)this_ + 8) = nNewSize;
      }
      else
      {
        nGrowBy = *(int*)((nint)this_ + 16);
        if (nGrowBy == 0)
        {
          int nClampedGrowBy;
          // When grow-by is 0, it becomes size/8 clamped to the range 4 to 1024. Example: size 40
          // and capacity 40 growing to 41 gives grow-by 5 and a new capacity of 45.
          nGrowBy = *(int*)((nint)this_ + 8) / 8;
          if (nGrowBy < 4)
          {
            nClampedGrowBy = 4;
          }
          else
          {
            int nCappedGrowBy;
            if (nGrowBy > 1024)
            {
              nCappedGrowBy = 1024;
            }
            else
            {
              nCappedGrowBy = nGrowBy;
            }
            nClampedGrowBy = nCappedGrowBy;
          }
          nGrowBy = nClampedGrowBy;
        }
        if (nNewSize < *(int*)((nint)this_ + 12) + nGrowBy)
        {
          nNewMax = *(int*)((nint)this_ + 12) + nGrowBy;
        }
        else
        {
          nNewMax = nNewSize;
        }
        // nNewMax can fall below the capacity only if capacity plus grow-by has wrapped negative.
        if (nNewMax < *(int*)((nint)this_ + 12))
          AfxThrowInvalidArgException();
        pNewData = (CIdAndName*)ajkh((uint)(nNewMax * 8));
        // Existing elements are moved bytewise into the new buffer, so the old buffer is freed
        // without running their destructors.
        aejm(pNewData, (uint)(nNewMax * 8), (void*)*(int*)((nint)this_ + 4), (uint)(*(int*)((nint)this_ + 8) * 8));
        memset((void*)((nint)pNewData + *(int*)((nint)this_ + 8) * 8), 0, (uint)((nNewSize - *(int*)((nint)this_ + 8)) * 8));
        for (int k = 0; k < nNewSize - *(int*)((nint)this_ + 8); ++k)
          ConstructIdAndName((CIdAndName*)@new(8, (void*)((nint)pNewData + *(int*)((nint)this_ + 8) * 8 + k * 8)));
        ajgs((void*)*(int*)((nint)this_ + 4));
        *(int*)((nint)this_ + 4) = (int)pNewData;
        *(int*)((nint)this_ + 8) = nNewSize;
        *(int*)((nint)this_ + 12) = nNewMax;
      }
    }
  }

  /// <summary>
  /// Copies the int field and assigns the string through ajgv, which replaces the current contents
  /// of this_.
  /// </summary>
  internal static CIdAndName* AssignIdAndName(CIdAndName* this_, CIdAndName* other)
  {
    *(int*)this_ = *(int*)other;
    ajgv((ATL.CStringA*)((nint)this_ + 4), (ATL.CStringA*)((nint)other + 4));
    return this_;
  }
}
