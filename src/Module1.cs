/*
 * Helpers for a personal-files feature, mixing native structure access with managed services
 * resolved from a DI container. Field accessors read or write fixed byte offsets inside native
 * objects, and GCHandle holders let native objects keep a managed delegate, event action or
 * DocumentsList alive through a 4-byte field. Connection-state routines combine feature checks,
 * connection activity, an API version range and user mapping data into one state code, caching two
 * results inside the native object. An employee documents control and view push employee-based
 * filters into a hosted DocumentsList, forward keystrokes to it, and notify it before closing.
 */
using System;
using System.Runtime.InteropServices;
using ATL.AMOBJ;
using ATL.Misc;
using Sage.PL.Common.Controls.Views;
using Sage.PL.Payroll.Interfaces.Business;
using Sage.PL.Payroll.PersonalFiles.ApplicationLayer;
using Sage.PL.Payroll.PersonalFiles.Interfaces;
using Sage.PL.Payroll.PersonalFiles.ViewLayer.Controls;
using Sage.PL.Payroll.PersonalFilesDocuments.UI;

internal partial class Module1 {

  /// <summary>
  /// Builds the pair by forwarding to aeiz with default-initialised index and tag values, and
  /// returns the same result pointer the caller supplied, so the caller owns the storage.
  /// </summary>
  internal unsafe static std.pair_CStringA* aeiv(std.pair_CStringA* result, std.piecewise_construct_t __formal, std.tuple_CStringA* __args1_tuple, std.tuple_empty* __args2_tuple) {
    std.bjc __tmp = default(std.bjc);
    std.bjd __indices1 = default(std.bjd);
    aeiz(result, __args1_tuple, __args2_tuple, __indices1, __tmp);
    return result;
  }



  internal unsafe static void aeiw(std.allocator_pair_CStringA* allocator, std.pair_CStringA* _Ptr, std.pair_CStringA* __position) {
    aeix((std.pair_CStringA*)@new(8u, (void*)_Ptr), aeif(__position));
  }


  internal unsafe static std.bjt* aeja(std.bjt* __arg) {
    return __arg;
  }


  /// <summary>
  /// Reads the first 4-byte field of the tuple as a CStringA pointer and passes it through aeje,
  /// which returns its argument unchanged.
  /// </summary>
  internal unsafe static ATL.CStringA* aejb(std.bjt* __t) {
    return aeje((ATL.CStringA*)(*(int*)__t));
  }


  internal unsafe static std.tuple_CStringA* aejc(std.tuple_CStringA* __arg) {
    return __arg;
  }


  internal unsafe static ATL.CStringA* aejd(std.tuple_CStringA* __t) {
    return aeje((ATL.CStringA*)(*(int*)__t));
  }


  internal unsafe static ATL.CStringA* aeje(ATL.CStringA* __arg) {
    return __arg;
  }

  internal unsafe static std.tuple_empty* zwx(std.tuple_empty* __x) {
    return __x;
  }




  /// <summary>
  /// Stores the 64-bit time value in the first 8 bytes of the CTime and returns the same pointer so
  /// calls can be chained.
  /// </summary>
  internal unsafe static ATL.CTime* aejk(ATL.CTime* this_, long time) {
    *(long*)this_ = time;
    return this_;
  }



  /// <summary>
  /// Fills the caller's CTime with the current time, taken from _time64 with a null output pointer.
  /// </summary>
  internal unsafe static ATL.CTime* aejl(ATL.CTime* result) {
    aejk(result, _time64(null));
    return result;
  }

  /// <summary>
  /// Copies with the checks of a bounded copy. A zero source size succeeds without touching memory.
  /// A null destination returns 22 and sets errno to the same value. A null source, or a
  /// destination too small for the source, zeroes the whole destination before failing. Example:
  /// destination size 4, source size 8, non-null source: the 4 bytes are zeroed, the source check
  /// passes, the size check fails, and errno and the return value are 34.
  /// </summary>
  internal unsafe static int aejm(void* _Destination, uint _DestinationSize, void* _Source, uint _SourceSize) {
    if (_SourceSize == 0) {
      return 0;
    }
    else {
      int _Result0;
      if (_Destination != null) {
        _Result0 = 1;
      }
      else {
        _Result0 = 0;
      }
      int _Expr_val0;
      int _MSVC_Expression_Result0 = _Result0;
      if (_MSVC_Expression_Result0 == 0) {
        *(_errno()) = 22;
        _invalid_parameter_noinfo();
        return 22;
      }
      else if (_Source == null || _DestinationSize < _SourceSize) {
        memset(_Destination, 0, _DestinationSize);
        int _Result1;
        if (_Source != null) {
          _Result1 = 1;
        }
        else {
          _Result1 = 0;
        }
        _Expr_val0 = _Result1;
        int _Expr_val1;
        int _MSVC_Expression_Result1 = _Expr_val0;
        if (_MSVC_Expression_Result1 == 0) {
          *(_errno()) = 22;
          _invalid_parameter_noinfo();
          return 22;
        }
        else {
          int _Result2;
          if (_DestinationSize >= _SourceSize) {
            _Result2 = 1;
          }
          else {
            _Result2 = 0;
          }
          _Expr_val1 = _Result2;
          int _MSVC_Expression_Result2 = _Expr_val1;
          if (_MSVC_Expression_Result2 == 0) {
            *(_errno()) = 34;
            _invalid_parameter_noinfo();
            return 34;
          }
          else {
            return 22;
          }
        }
      }
      else {
        // Reached only when both pointers are non-null and the destination holds at least
        // _SourceSize bytes.
        memcpy(_Destination, _Source, _SourceSize);
        return 0;
      }
    }
  }


  /// <summary>
  /// Collapses the int at offset 4 to 1 when it is nonzero and to 0 otherwise.
  /// </summary>
  internal unsafe static int aekd(CAmSalPeriod* this_) {
    int return_value;
    if (*(int*)((nint)this_ + 4) != 0) {
      return_value = 1;
    }
    else {
      return_value = 0;
    }
    return return_value;
  }


  /// <summary>
  /// Initialises the base period part with aaif first, then stores the flags at offset 12, the same
  /// slot that aeke reads back.
  /// </summary>
  internal unsafe static CAmPeriodFlag* aaig(CAmPeriodFlag* this_, CAmSalPeriod* period, ushort wFlags) {
    aaif(((CAmSalPeriod*)this_), period);
    *(ushort*)((nint)this_ + 12) = wFlags;
    return this_;
  }



  internal unsafe static ushort aeke(CAmPeriodFlag* this_) {
    return *(ushort*)((nint)this_ + 12);
  }


  /// <summary>
  /// Reads the int at offset 42 and returns it as unsigned. The neighbouring getters read offsets
  /// 46 and 50 the same way, so these fields sit at odd, unaligned addresses.
  /// </summary>
  internal unsafe static uint aekf(CAmPeriodItem* this_) {
    return (uint)(*(int*)((nint)this_ + 42));
  }


  internal unsafe static uint aekg(CAmPeriodItem* this_) {
    return (uint)(*(int*)((nint)this_ + 46));
  }


  internal unsafe static uint aekh(CAmPeriodItem* this_) {
    return (uint)(*(int*)((nint)this_ + 50));
  }


  internal unsafe static ushort aeki(CAmPeriodItem* this_) {
    return *(ushort*)((nint)this_ + 14);
  }


  /// <summary>
  /// Converts the FF_DATE at offset 32 into the caller's FF_POC through zjg and returns that same
  /// pointer. aela does the same from offset 36 through zjj.
  /// </summary>
  internal unsafe static FF_POC* aekz(CAmPeriodItem* this_, FF_POC* date) {
    zjg(date, ((FF_DATE*)((nint)this_ + 32)));
    return date;
  }


  internal unsafe static FF_KON* aela(CAmPeriodItem* this_, FF_KON* date) {
    zjj(date, ((FF_DATE*)((nint)this_ + 36)));
    return date;
  }


  /// <summary>
  /// Treats the item array as a CPtrArray and reinterprets the slot that adiw returns for nIndex as
  /// a pointer to an item pointer.
  /// </summary>
  internal unsafe static CAmPeriodItem** aelb(CAmPeriodItemArray* this_, int nIndex) {
    return (CAmPeriodItem**)adiw(((CPtrArray*)this_), nIndex);
  }


  internal unsafe static CRuntimeClass* aelt() {
    return akba();
  }


  internal unsafe static AFX_MSGMAP* aelx(PersonalFilesConectedState* this_) {
    return aely();
  }




  /// <summary>
  /// Calls aenb first, then releases the 12-byte block only when bit 0 of flags is set. The same
  /// routine therefore serves both plain destruction and destruction with freeing, and it returns
  /// this_ in both cases.
  /// </summary>
  internal unsafe static void* aemc(Sage.PL.Payroll.PersonalFiles.PersonalFilesConectedStateProxy* this_, uint flags) {
    aenb(this_);
    if ((flags & 1) != 0) {
      delete((void*)this_, 12u);
    }
    return (void*)this_;
  }


  internal unsafe static int aemd(PersonalFilesConectedState* this_) {
    int return_value;
    PersonalFilesConectedState.State_conection_personal_FILES state = PersonalFilesConectedState.State_conection_personal_FILES.Undefined;
    if (ajro(((eFunActivityType)(1008))) != 0 && ajrp(41u) != 0) {
      if (*(int*)((nint)this_ + 104) == -1 || *(int*)((nint)this_ + 104) == 0) {
        *(int*)((nint)this_ + 104) = aemg(this_, true) ? 1 : 0;
      }
      *(int*)((nint)this_ + 108) = aemi(this_) ? 1 : 0;
      if (*(int*)((nint)this_ + 108) <= 0 || *(int*)((nint)this_ + 104) <= 0) {
        state = PersonalFilesConectedState.State_conection_personal_FILES.NoConnected;
        return_value = (int)state;
      }
      else {
        // aerq resolves the connection manager outside any try block, so an exception thrown there
        // reaches the caller of this method.
        if (!aerq()) {
          return_value = (int)PersonalFilesConectedState.State_conection_personal_FILES.ToDoMigration;
          return return_value;
        }
        if (aeme(this_)) {
          return_value = (int)PersonalFilesConectedState.State_conection_personal_FILES.ConnectedPersonalFilesOnline;
        }
        else {
          return_value = (int)PersonalFilesConectedState.State_conection_personal_FILES.ConnectedLocaly;
        }
      }
    }
    else {
      return_value = (int)state;
    }
    return return_value;
  }




  /// <summary>
  /// Returns true only when the connection manager resolves to a non-null instance and reports an
  /// active connection for the argument false. A resolution or call that throws yields false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal unsafe static bool aeme(PersonalFilesConectedState* this_) {
    bool return_value;
    IConnectionManager connectionManager = null;
    try {
      connectionManager = ((IConnectionManager)(Sage.PL.Payroll.Application.DIContainer.Resolve(typeof(IConnectionManager))));
      if (connectionManager != null && connectionManager.IsConnectionActive(false)) {
        return_value = true;
      }
      else {
        return_value = false;
      }
    }
    catch (System.Exception) {
      return_value = false;
    }
    return return_value;
  }




  /// <summary>
  /// Requires aemg, called with false, and aemi to both succeed. Unlike aemd, it writes nothing to
  /// the cached fields at offsets 104 and 108.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal unsafe static bool aemf(PersonalFilesConectedState* this_) {
    int return_value;
    if (aemg(this_, false) && aemi(this_)) {
      return_value = 1;
    }
    else {
      return_value = 0;
    }
    return return_value != 0;
  }


  /// <summary>
  /// Refreshes both cached flags unconditionally, then raises signal 10450 through akaz. aenc
  /// raises the same signal without refreshing the flags.
  /// </summary>
  internal unsafe static void aemh(PersonalFilesConectedState* this_) {
    *(int*)((nint)this_ + 104) = aemg(this_, true) ? 1 : 0;
    *(int*)((nint)this_ + 108) = aemi(this_) ? 1 : 0;
    akaz(10450, 0U, 0, uint.MaxValue, ((ESignalPriority)(0)), ((signal_mode_t)(0)));
  }




  /// <summary>
  /// Yields false when ajnc returns 0, or when the settings service returns null mapping data, or
  /// when anything throws. If the service itself resolves to null, the method yields true.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal unsafe static bool aemi(PersonalFilesConectedState* this_) {
    bool return_value;
    IUserSettingSynchronization userSetting = null;
    uint mappingState = ajnc();
    if (mappingState == 0) {
      return_value = false;
    }
    else {
      try {
        userSetting = ((IUserSettingSynchronization)(Sage.PL.Payroll.Application.DIContainer.Resolve(typeof(IUserSettingSynchronization))));
        if (userSetting != null && userSetting.GetCurrentUserMapingData() == null) {
          return_value = false;
        }
        else {
          return_value = true;
        }
      }
      catch (System.Exception) {
        return_value = false;
      }
    }
    return return_value;
  }


  internal unsafe static void aenc(Sage.PL.Payroll.PersonalFiles.PersonalFilesConectedStateProxy* this_) {
    akaz(10450, 0U, 0, uint.MaxValue, ((ESignalPriority)(0)), ((signal_mode_t)(0)));
  }




  /// <summary>
  /// Creates the delegate proxy lazily, wrapping pNativeTarget, and stores it in the handle at
  /// offset 4. Later calls return the stored delegate and ignore the pNativeTarget they pass.
  /// </summary>
  internal unsafe static Sage.PL.Payroll.PersonalFiles.PersonalFilesConectedStateProxy.delegate_proxy_type aend(msclr.delegate_map.@internal.ConectedStateProxyFactory* this_, Sage.PL.Payroll.PersonalFiles.PersonalFilesConectedStateProxy* pNativeTarget) {
    if (aenn(((ConectedStateProxyHandle*)((nint)this_ + 4))) == null) {
      aeno(((ConectedStateProxyHandle*)((nint)this_ + 4)), new Sage.PL.Payroll.PersonalFiles.PersonalFilesConectedStateProxy.delegate_proxy_type(pNativeTarget));
    }
    return aenn(((ConectedStateProxyHandle*)((nint)this_ + 4)));
  }


  /// <summary>
  /// The native field holds a GCHandle as a 32-bit int. This rebuilds the handle from that int and
  /// casts its Target. aenh, aenm, aenn, aepw and aepx read their handles the same way.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  internal unsafe static ActionChangeInEvent aeng(ActionChangeInEventHandle* this_) {
    return ((ActionChangeInEvent)(GCHandle.FromIntPtr(new System.IntPtr(*(int*)this_)).Target));
  }


  [System.Security.SecuritySafeCritical]
  internal unsafe static ActionChangeInEvent aenh(ActionChangeInEventHandle* this_) {
    return ((ActionChangeInEvent)(GCHandle.FromIntPtr(new System.IntPtr(*(int*)this_)).Target));
  }


  /// <summary>
  /// Setting Target on the rebuilt GCHandle value changes the shared handle slot itself, so the int
  /// stored in the native field keeps pointing at the new object.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal unsafe static ActionChangeInEventHandle* aeni(ActionChangeInEventHandle* this_, ActionChangeInEvent t) {
    GCHandle handle = GCHandle.FromIntPtr(new System.IntPtr(*(int*)this_));
    handle.Target = ((System.Object)(t));
    return this_;
  }




  /// <summary>
  /// Frees the handle and zeroes the field. GCHandle.FromIntPtr throws on a zero value, so the
  /// field must be re-initialised with aenk before any further read or write.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal unsafe static void aenj(ActionChangeInEventHandle* this_) {
    GCHandle.FromIntPtr(new System.IntPtr(*(int*)this_)).Free();
    *(int*)this_ = 0;
  }



  /// <summary>
  /// Allocates a normal handle with a null target and keeps only 4 bytes of it, matching the
  /// int-sized field. Readers must tolerate a null Target until a setter such as aeni runs. aenq
  /// and aeqa work the same way for their handle types.
  /// </summary>
  [System.Security.SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal unsafe static ActionChangeInEventHandle* aenk(ActionChangeInEventHandle* this_) {
    *(int*)this_ = (int)((System.IntPtr)(GCHandle.Alloc(null))).ToPointer();
    return this_;
  }


  [System.Security.SecuritySafeCritical]
  internal unsafe static Sage.PL.Payroll.PersonalFiles.PersonalFilesConectedStateProxy.delegate_proxy_type aenm(ConectedStateProxyHandle* this_) {
    return ((Sage.PL.Payroll.PersonalFiles.PersonalFilesConectedStateProxy.delegate_proxy_type)(GCHandle.FromIntPtr(new System.IntPtr(*(int*)this_)).Target));
  }


  [System.Security.SecuritySafeCritical]
  internal unsafe static Sage.PL.Payroll.PersonalFiles.PersonalFilesConectedStateProxy.delegate_proxy_type aenn(ConectedStateProxyHandle* this_) {
    return ((Sage.PL.Payroll.PersonalFiles.PersonalFilesConectedStateProxy.delegate_proxy_type)(GCHandle.FromIntPtr(new System.IntPtr(*(int*)this_)).Target));
  }


  /// <summary>
  /// Same target replacement as aeni, but for the delegate proxy handle used by aend.
  /// </summary>
  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal unsafe static ConectedStateProxyHandle* aeno(ConectedStateProxyHandle* this_, Sage.PL.Payroll.PersonalFiles.PersonalFilesConectedStateProxy.delegate_proxy_type t) {
    GCHandle handle = GCHandle.FromIntPtr(new System.IntPtr(*(int*)this_));
    handle.Target = ((System.Object)(t));
    return this_;
  }



  [System.Security.SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal unsafe static void aenp(ConectedStateProxyHandle* this_) {
    GCHandle.FromIntPtr(new System.IntPtr(*(int*)this_)).Free();
    *(int*)this_ = 0;
  }



  [System.Security.SecuritySafeCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal unsafe static ConectedStateProxyHandle* aenq(ConectedStateProxyHandle* this_) {
    *(int*)this_ = (int)((System.IntPtr)(GCHandle.Alloc(null))).ToPointer();
    return this_;
  }


  internal unsafe static CRuntimeClass* aeoj() {
    return aabj();
  }


  internal unsafe static AFX_MSGMAP* aeon(CPersonalFilesDocumentsEmplControlObj* this_) {
    return aeoo();
  }


  /// <summary>
  /// Runs the base attach step with aabv before anything else. When attached and a host reference
  /// exists at offset 160, the method takes that host's WPF content as a DocumentsList and filters
  /// it for the employee id stored at offset 172. Exceptions are swallowed, and a content that is
  /// not a DocumentsList becomes null, which aepi ignores.
  /// </summary>
  internal unsafe static void aeoy(CPersonalFilesDocumentsEmplControlObj* this_, int bAttached) {
    CppStylesContainer ctrl = null;
    DocumentsList docList = null;
    aabv((CWpfTblControlObj*)this_, bAttached);
    if (bAttached != 0 && *(int*)((nint)this_ + 160) != 0) {
      try {
        ctrl = (CppStylesContainer)abgo(*(int*)((nint)this_ + 160));
        if (ctrl != null) {
          docList = ((System.Windows.Controls.ContentControl)(ctrl)).Content as DocumentsList;
          aepi(this_, docList, ((uint)(*(int*)((nint)this_ + 172))));
        }
      }
      catch (System.Exception) {
      }
    }
  }


  /// <summary>
  /// Ignores both parameters and returns 0 without acting.
  /// </summary>
  internal unsafe static int aeoz(CPersonalFilesDocumentsEmplControlObj* this_, uint wParam, int lParam) {
    return 0;
  }


  /// <summary>
  /// Acts only when wParam is 0 and lParam is non-null. It then stores the id that abqe takes from
  /// the employee form at offset 172 but does not refresh the list. The method returns 1 in every
  /// case.
  /// </summary>
  internal unsafe static int aepa(CPersonalFilesDocumentsEmplControlObj* this_, uint wParam, int lParam) {
    if (wParam == 0) {
      CEmployeeForm* data = (CEmployeeForm*)lParam;
      if (data != null) {
        *(int*)((nint)this_ + 172) = ((int)(abqe(data)));
      }
    }
    return 1;
  }


  /// <summary>
  /// Stores lParam as the employee id before checking the host, so the id is kept even when no list
  /// exists yet, and a later attach in aeoy applies it.
  /// </summary>
  internal unsafe static int aepb(CPersonalFilesDocumentsEmplControlObj* this_, uint wParam, int lParam) {
    CppStylesContainer ctrl = null;
    DocumentsList docList = null;
    *(int*)((nint)this_ + 172) = lParam;
    if (*(int*)((nint)this_ + 160) != 0) {
      try {
        ctrl = (CppStylesContainer)abgo(*(int*)((nint)this_ + 160));
        if (ctrl != null) {
          docList = ((System.Windows.Controls.ContentControl)(ctrl)).Content as DocumentsList;
          aepi(this_, docList, ((uint)(*(int*)((nint)this_ + 172))));
        }
      }
      catch (System.Exception) {
      }
    }
    return 1;
  }


  /// <summary>
  /// Normalises the base result from aabu to exactly 0 or 1.
  /// </summary>
  internal unsafe static int aepf(CPersonalFilesDocumentsEmplControlObj* this_, sbyte* lpszName) {
    int return_value;
    if (aabu((CWpfTblControlObj*)this_, lpszName) == 0) {
      return_value = 0;
    }
    else {
      return_value = 1;
    }
    return return_value;
  }


  internal unsafe static System.Windows.Controls.Control aepg(CPersonalFilesDocumentsEmplControlObj* this_) {
    return null;
  }




  /// <summary>
  /// Does nothing for a null control or for id 0. Example: id 17 leads to aeph(this_, 17); if that
  /// returns an employee, a DocumentFilters built from it is applied with true. A null employee
  /// leaves the current filters unchanged.
  /// </summary>
  internal unsafe static void aepi(CPersonalFilesDocumentsEmplControlObj* this_, DocumentsList Control, uint dwIdEmpl) {
    IEmplData empl = null;
    DocumentFilters filters = null;
    if (Control != null && dwIdEmpl != 0) {
      empl = aeph(this_, dwIdEmpl);
      if (empl != null) {
        filters = new DocumentFilters(empl);
        Control.UpdateFilters(((IDocumentFilters)(filters)), true);
      }
    }
  }


  /// <summary>
  /// Calls OnCloseWindow on the hosted list before the base close, with errors swallowed. Because
  /// return_value is still 1 when the check runs, the result of aaby always decides the return.
  /// </summary>
  internal unsafe static int aepj(CPersonalFilesDocumentsEmplControlObj* this_) {
    int return_value;
    DocumentsList docList;
    CppStylesContainer ctrl = null;
    docList = null;
    return_value = 1;
    if (*(int*)((nint)this_ + 160) != 0) {
      try {
        ctrl = (CppStylesContainer)abgo(*(int*)((nint)this_ + 160));
        if (ctrl != null) {
          docList = ((System.Windows.Controls.ContentControl)(ctrl)).Content as DocumentsList;
          if (docList != null) {
            docList.OnCloseWindow();
          }
        }
      }
      catch (System.Exception) {
      }
    }
    if (return_value != 0) {
      return_value = aaby(((CWpfTblControlObj*)this_));
    }
    return return_value;
  }


  internal unsafe static CRuntimeClass* aepl() {
    return aaak();
  }


  internal unsafe static AFX_MSGMAP* aepp(CPersonalFilesDocumentsEmplWpfTblView* this_) {
    return aepq();
  }




  /// <summary>
  /// Sends F5 with no Ctrl or Alt to the list, and only when the handle's target is non-null.
  /// </summary>
  internal unsafe static void aept(CPersonalFilesDocumentsEmplWpfTblView* this_) {
    if (aepx(((DocumentsListHandle*)((nint)this_ + 176))) != null) {
      aepw(((DocumentsListHandle*)((nint)this_ + 176))).ManageKeyDown(System.Windows.Forms.Keys.F5, false, false);
    }
  }


  internal unsafe static void aepu(CPersonalFilesDocumentsEmplWpfTblView* this_, uint nChar, uint nRepCnt, uint nFlags) {
    // A negative key state means the key is held down. Alt and Ctrl are both sampled at the
    // moment of the keystroke.
    bool bAltPressed = GetKeyState((int)System.Windows.Forms.Keys.Menu) < 0;
    bool bCtrlPressed = GetKeyState((int)System.Windows.Forms.Keys.ControlKey) < 0;
    System.Windows.Forms.Keys key = (System.Windows.Forms.Keys)nChar;
    if (aepx(((DocumentsListHandle*)((nint)this_ + 176))) != null) {
      // Tab is routed to ManageTab, while every other key goes to ManageKeyDown with the modifier
      // flags.
      if (key == System.Windows.Forms.Keys.Tab) {
        aepw(((DocumentsListHandle*)((nint)this_ + 176))).ManageTab();
      }
      else {
        aepw(((DocumentsListHandle*)((nint)this_ + 176))).ManageKeyDown(key, bCtrlPressed, bAltPressed);
      }
    }
  }



  [System.Security.SecuritySafeCritical]
  internal unsafe static DocumentsList aepw(DocumentsListHandle* this_) {
    return ((DocumentsList)(GCHandle.FromIntPtr(new System.IntPtr(*(int*)this_)).Target));
  }


  [System.Security.SecuritySafeCritical]
  internal unsafe static DocumentsList aepx(DocumentsListHandle* this_) {
    return ((DocumentsList)(GCHandle.FromIntPtr(new System.IntPtr(*(int*)this_)).Target));
  }


  [System.Security.SecurityCritical]
  [System.Diagnostics.DebuggerStepThrough]
  internal unsafe static DocumentsListHandle* aepy(DocumentsListHandle* this_, DocumentsList t) {
    GCHandle handle = GCHandle.FromIntPtr(new System.IntPtr(*(int*)this_));
    handle.Target = ((System.Object)(t));
    return this_;
  }




  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecurityCritical]
  internal unsafe static void aepz(DocumentsListHandle* this_) {
    GCHandle.FromIntPtr(new System.IntPtr(*(int*)this_)).Free();
    *(int*)this_ = 0;
  }



  [System.Diagnostics.DebuggerStepThrough]
  [System.Security.SecuritySafeCritical]
  internal unsafe static DocumentsListHandle* aeqa(DocumentsListHandle* this_) {
    *(int*)this_ = (int)((System.IntPtr)(GCHandle.Alloc(null))).ToPointer();
    return this_;
  }


  /// <summary>
  /// Masks bit value 8 of the ushort at offset 42, so the result is 8 or 0, not 1 or 0.
  /// </summary>
  internal unsafe static int aeqt(CEmployeeData* this_) {
    return *(ushort*)((nint)this_ + 42) & 8;
  }

  /// <summary>
  /// Returns 1 only when both feature checks pass and the admin connection data is a local service
  /// with a non-empty local database connection string. A missing service, missing data or an
  /// exception gives 0.
  /// </summary>
  internal static int aeqy() {
    IServiceConnectionData connData;
    int return_value = 0;
    IPersonalFilesSettings personalFilesSettings = null;
    connData = null;
    if (ajro(((eFunActivityType)(1008))) != 0 && ajrp(41u) != 0) {
      try {
        personalFilesSettings = ((IPersonalFilesSettings)(Sage.PL.Payroll.Application.DIContainer.Resolve(typeof(IPersonalFilesSettings))));
        if (personalFilesSettings != null) {
          connData = personalFilesSettings.GetAdminConnectionData();
          if (connData != null) {
            if (connData.IsLocalService && !string.IsNullOrEmpty(connData.LocalDBConnectionString)) {
              return_value = 1;
            }
            else {
              return_value = 0;
            }
          }
        }
      }
      catch (System.Exception) {
        return_value = 0;
      }
    }
    return return_value;
  }

  /// <summary>
  /// Writes 1 for a local service and 2 otherwise into *check, and then returns 1. *check is left
  /// untouched whenever the method returns 0. Unlike aeqy, it skips the feature checks.
  /// </summary>
  internal unsafe static int aeqz(ushort* check) {
    int return_value = 0;
    IServiceConnectionData connData;
    IPersonalFilesSettings personalFilesSettings = null;
    connData = null;
    try {
      personalFilesSettings = ((IPersonalFilesSettings)(Sage.PL.Payroll.Application.DIContainer.Resolve(typeof(IPersonalFilesSettings))));
      if (personalFilesSettings != null) {
        connData = personalFilesSettings.GetAdminConnectionData();
        if (connData != null) {
          if (connData.IsLocalService) {
            *(short*)check = 1;
          }
          else {
            *(short*)check = 2;
          }
          return_value = 1;
        }
      }
    }
    catch (System.Exception) {
      return_value = 0;
    }
    return return_value;
  }

  /// <summary>
  /// Passes through the result of MigrateConnectionSettings. A null service or an exception gives
  /// false.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool aerk() {
    IPersonalFilesSettings personalFilesSettings = null;
    bool return_value = false;
    try {
      personalFilesSettings = ((IPersonalFilesSettings)(Sage.PL.Payroll.Application.DIContainer.Resolve(typeof(IPersonalFilesSettings))));
      if (personalFilesSettings != null) {
        return_value = personalFilesSettings.MigrateConnectionSettings();
      }
    }
    catch (System.Exception) {
      return_value = false;
    }
    return return_value;
  }

  /// <summary>
  /// Has no try block and no null check, so a failed resolution or a throwing call reaches the
  /// caller. bAdmin is forwarded unchanged to IsConnectionActive.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool aerp([MarshalAs(UnmanagedType.U1)] bool bAdmin) {
    bool return_value;
    IConnectionManager connectionManager = null;
    connectionManager = ((IConnectionManager)(Sage.PL.Payroll.Application.DIContainer.Resolve(typeof(IConnectionManager))));
    if (!connectionManager.IsConnectionActive(bAdmin)) {
      return_value = false;
    }
    else {
      return_value = true;
    }
    return return_value;
  }

  /// <summary>
  /// Accepts version 0 outright and otherwise requires a positive value within the manager's
  /// minimum and maximum. Example with minimum 3 and maximum 5: version 4 is accepted, version 6 is
  /// rejected, version 0 is accepted and version -1 is rejected.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool aerq() {
    int ApiVersionConnection;
    IConnectionManager connectionManager = null;
    connectionManager = ((IConnectionManager)(Sage.PL.Payroll.Application.DIContainer.Resolve(typeof(IConnectionManager))));
    ApiVersionConnection = connectionManager.GetAPIVersion();
    if (ApiVersionConnection <= 0 || ApiVersionConnection < connectionManager.MinApiVersionForSynchronization || ApiVersionConnection > connectionManager.MaxApiVersionForSynchronization) {
      if (ApiVersionConnection != 0) {
        return false;
      }
    }
    return true;
  }

  /// <summary>
  /// Applies its gates in order and returns false at the first failure: feature checks, an active
  /// non-admin connection, the API version range, a non-empty personal-files user id, and finally
  /// admin or read-write permission. Services are resolved without a try block, so their exceptions
  /// reach the caller.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal static bool aerr() {
    System.Guid currentUserIdPersonalFiles;
    IUserPermissionPersonalFiles userPermissionPersonalFiles;
    IUserSettingSynchronization userSetting = null;
    userPermissionPersonalFiles = null;
    IConnectionManager connectionManager = null;
    if (ajro(((eFunActivityType)(1008))) == 0 || ajrp(41u) == 0) {
      return false;
    }
    connectionManager = ((IConnectionManager)(Sage.PL.Payroll.Application.DIContainer.Resolve(typeof(IConnectionManager))));
    if (!connectionManager.IsConnectionActive(false)) {
      return false;
    }
    if (!aerq()) {
      return false;
    }
    userSetting = ((IUserSettingSynchronization)(Sage.PL.Payroll.Application.DIContainer.Resolve(typeof(IUserSettingSynchronization))));
    currentUserIdPersonalFiles = userSetting.GetCurrentUserIdPersonalFiles();
    if (currentUserIdPersonalFiles == System.Guid.Empty) {
      return false;
    }
    userPermissionPersonalFiles = ((IUserPermissionPersonalFiles)(Sage.PL.Payroll.Application.DIContainer.Resolve(typeof(IUserPermissionPersonalFiles))));
    // Either permission is enough; false results only when the user has neither admin nor
    // read-write file permission.
    if (!userPermissionPersonalFiles.CheckIPersonalFilesHasAdminPermission(currentUserIdPersonalFiles) && !userPermissionPersonalFiles.CheckIPersonalFilesHasPermissionReadWriteFiles(currentUserIdPersonalFiles)) {
      return false;
    }
    return true;
  }
}
