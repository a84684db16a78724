// Stand-in for the host's native engine functions that Module1 calls (payroll engine, MFC, ATL, STL, CRT, Win32), on in-memory state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using ATL.AMOBJ;
using ATL.Misc;
using Sage.PL.Payroll.Interfaces.Business;

/// <summary>
/// The host's employee manager: the employee records it holds and the ids it was asked to refresh.
/// </summary>
public class EmployeeMgr
{
    public readonly Dictionary<uint, CAmEmployee> Employees = new Dictionary<uint, CAmEmployee>();
    public readonly List<uint> Refreshed = new List<uint>();
    public readonly Dictionary<IntPtr, string> Guids = new Dictionary<IntPtr, string>();
}

/// <summary>
/// An MFC archive of the host: the bytes it stores, or the bytes it loads from.
/// </summary>
public class HostArchive
{
    public bool IsStoring;
    public readonly MemoryStream Data = new MemoryStream();
}

/// <summary>
/// A native window object of the host: whether it is attached, and what it was created as.
/// </summary>
public class HostWindow
{
    public bool Attached;
    public string Name;
}

internal unsafe partial class Module1
{
    // Host globals: template window open (wtq), get-core and read-way switches, employee manager
    // and read cache.
    internal static int wtq;
    internal static int tua;
    internal static int zij;
    internal static int zik;
    internal static int zil;
    internal static CEmployeeMgr* tuk;
    internal static OptiReadMgr* zgm;

    // The host's current user and rights, its parameters, windows and services
    internal static readonly HashSet<uint> UserRights = new HashSet<uint>();
    internal static uint CurrentUser;
    internal static readonly Dictionary<(uint, int), int> StoredParameters = new Dictionary<(uint, int), int>();
    private static Dictionary<(uint, int), int> parameters = new Dictionary<(uint, int), int>();
    internal static bool PackageX3;
    internal static CPrawaDanychMgr* PrawaDoDanychMgr;
    internal static int WaitCursorCount;
    internal static readonly HashSet<int> KeysDown = new HashSet<int>();
    internal static readonly List<int> Signals = new List<int>();
    internal static readonly List<Symfonia.Common.Defs.CResult> ReportedResults = new List<Symfonia.Common.Defs.CResult>();
    internal static readonly Dictionary<string, string> DocumentXml = new Dictionary<string, string>();
    internal static readonly Dictionary<uint, IEmplData> EmplData = new Dictionary<uint, IEmplData>();
    internal static readonly List<(IntPtr, bool)> KsiegowaniaOutput = new List<(IntPtr, bool)>();
    internal static readonly Dictionary<IntPtr, HostWindow> Windows = new Dictionary<IntPtr, HostWindow>();
    internal static int InvalidParameterCount;
    private static readonly int* errno = (int*)NativeHeap.New(4);
    private static readonly Dictionary<string, IntPtr> classRecords = new Dictionary<string, IntPtr>();

    // Pay periods

    private static CAmPeriodMgr* periodMgr;

    internal static CAmPeriodMgr* GetPeriodMgr()
    {
        if (periodMgr == null)
        {
            periodMgr = (CAmPeriodMgr*)NativeHeap.New(20, new List<IntPtr>());
        }
        return periodMgr;
    }

    /// <summary>
    /// Adds a period record to the manager, in order, and returns it.
    /// </summary>
    internal static CAmPeriodItem* AddPeriod(CAmPeriodMgr* mgr, uint id, string name, DateTime dataBegin, DateTime dataEnd)
    {
        byte* item = (byte*)NativeHeap.New(sizeof(CAmPeriodItem));
        *(uint*)item = id;
        *(ATL.ATLSQLOB.FF_STR_TYPE*)(item + 16) = ATL.ATLSQLOB.FF_STR_TYPE.Of(name);
        NativeMethods.FF_DATESetDate((FF_DATE*)(item + 70), dataBegin.Year, dataBegin.Month, dataBegin.Day);
        NativeMethods.FF_DATESetDate((FF_DATE*)(item + 74), dataEnd.Year, dataEnd.Month, dataEnd.Day);
        NativeHeap.State<List<IntPtr>>(mgr).Add((IntPtr)item);
        return (CAmPeriodItem*)item;
    }

    internal static CAmPeriodItem* ajzo(CAmPeriodMgr* mgr)
    {
        List<IntPtr> periods = NativeHeap.State<List<IntPtr>>(mgr);
        return periods.Count > 0 ? (CAmPeriodItem*)periods[0] : null;
    }

    internal static CAmPeriodItem* ajzl(CAmPeriodMgr* mgr)
    {
        List<IntPtr> periods = NativeHeap.State<List<IntPtr>>(mgr);
        return periods.Count > 0 ? (CAmPeriodItem*)periods[periods.Count - 1] : null;
    }

    internal static uint aauw(CAmSalPeriod* period)
    {
        return *(uint*)period;
    }

    /// <summary>
    /// Copies the period part of a record: id, corrected id and base date.
    /// </summary>
    internal static void aaif(CAmSalPeriod* period, CAmSalPeriod* source)
    {
        memcpy(period, source, 12);
    }

    // Dates

    internal static int ajnk(FF_DATE* date)
    {
        return ajnj(date) != 0 ? 1 : 0;
    }

    internal static int ajnj(FF_DATE* date)
    {
        return *(short*)((byte*)date + 2);
    }

    internal static int ajni(FF_DATE* date)
    {
        return *((byte*)date + 1);
    }

    internal static int ajnd(FF_DATE* date)
    {
        return *(byte*)date;
    }

    internal static void ziv(FF_DATE* date)
    {
        *(int*)date = 0;
    }

    internal static void zjd(FX_DATE* date, int value)
    {
        *(int*)date = value;
    }

    internal static void zjg(FF_POC* date, FF_DATE* source)
    {
        *(int*)date = *(int*)source;
    }

    internal static void zjj(FF_KON* date, FF_DATE* source)
    {
        *(int*)date = *(int*)source;
    }

    internal static long _time64(long* time)
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (time != null)
        {
            *time = now;
        }
        return now;
    }

    // Strings

    internal static sbyte* ajgq(ATL.CSimpleStringA* text)
    {
        return (sbyte*)NativeHeap.PinnedText(text->text);
    }

    internal static char* ajgq(ATL.ATLSQLOB.FF_STR_TYPE* text)
    {
        return text->Get();
    }

    internal static void ajgy(ATL.CStringA* text)
    {
        text->text = 0;
    }

    internal static void ajgy(ATL.CStringA* text, ATL.CStringA* source)
    {
        text->text = source->text == 0 ? 0 : NativeHeap.PinText((source->ToString() + "\0").Select(c => (sbyte)c).ToArray());
    }

    internal static void ajgv(ATL.CStringA* text, ATL.CStringA* source)
    {
        if (text != source)
        {
            ajgr(text);
            ajgy(text, source);
        }
    }

    internal static void ajgr(ATL.CStringA* text)
    {
        NativeHeap.UnpinText(text->text);
        text->text = 0;
    }

    internal static void* aads(ATL.CStringA* text, uint flags)
    {
        ajgr(text);
        if ((flags & 1) != 0)
        {
            delete(text, 4);
        }
        return text;
    }

    internal static void afpm(std.basic_string_char* text)
    {
        *(byte*)text = 0;
        *(int*)((byte*)text + 16) = 0;
        *(int*)((byte*)text + 20) = 15;
    }

    internal static std.allocator_char* akzw(std._String_alloc_char* text)
    {
        return (std.allocator_char*)text;
    }

    internal static std._String_val_char* zlq(std._String_alloc_char* text)
    {
        return (std._String_val_char*)text;
    }

    /// <summary>
    /// True when the characters live outside the object: capacity at +20 past the 16-byte buffer.
    /// </summary>
    internal static bool zqy(std._String_val_char* text)
    {
        return *(int*)((byte*)text + 20) >= 16;
    }

    internal static sbyte* zqz(int pointer)
    {
        return (sbyte*)pointer;
    }

    /// <summary>
    /// A BSTR on the native heap: its byte length in 4 bytes, then the characters and a terminator;
    /// the pointer is to the characters.
    /// </summary>
    internal static char* SysAllocString(char* source)
    {
        // A null source gives an allocated, empty string here, because new string of a null
        // pointer is empty. SysAllocString in Win32 returns null for a null source.
        int length = new string(source).Length;
        byte* block = (byte*)NativeHeap.New(4 + length * 2 + 2);
        *(int*)block = length * 2;
        memcpy(block + 4, source, (uint)length * 2);
        return (char*)(block + 4);
    }

    internal static bool ztr(ATL.CComBSTR* bstr)
    {
        return *(int*)bstr == 0;
    }

    internal static void zsz(int hr)
    {
        throw new COMException("ATL failure", hr);
    }

    /// <summary>
    /// Converts zero-terminated text (count -1) into at most nChars wide characters, the
    /// terminator included; 0 when it does not fit.
    /// </summary>
    internal static int MultiByteToWideChar(uint codePage, uint flags, sbyte* source, int count, char* target, int nChars)
    {
        // The codePage, flags and count arguments are not used here. The source is always read up
        // to its terminator, whereas Win32 converts exactly count bytes when count is not -1. A
        // nChars of 0 also differs: it always returns 0 here (the text holds at least its
        // terminator), whereas Win32 returns the number of characters the result needs.
        string text = new string(source) + "\0";
        if (text.Length > nChars)
        {
            return 0;
        }
        for (int i = 0; i < text.Length; i++)
        {
            target[i] = text[i];
        }
        return text.Length;
    }

    // String factories (SQL text builders)

    internal static void agfs(SQL.Factory* factory)
    {
        ajgy((ATL.CStringA*)factory);
    }

    internal static ATL.CStringA* adrp(StrFactory* factory)
    {
        return (ATL.CStringA*)factory;
    }

    internal static void aduq(std.ge* factory, sbyte* value)
    {
        ATL.CStringA* text = (ATL.CStringA*)factory;
        string joined = text->ToString() + new string(value);
        ajgr(text);
        text->text = NativeHeap.PinText((joined + "\0").Select(c => (sbyte)c).ToArray());
    }

    internal static void adrt(StrFactory* factory)
    {
        ajgr((ATL.CStringA*)factory);
    }

    // Memory and CRT

    internal static void* @new(uint size, void* place)
    {
        return place;
    }

    internal static void delete(void* block, uint size)
    {
        NativeHeap.Free(block);
    }

    internal static void* ajkh(uint size)
    {
        return NativeHeap.New((int)size);
    }

    internal static void* zoj(uint size)
    {
        return NativeHeap.New((int)size);
    }

    internal static void ajgs(void* block)
    {
        NativeHeap.Free(block);
    }

    internal static void zok(void* block, uint size)
    {
        NativeHeap.Free(block);
    }

    internal static void ajjm(int blocks)
    {
        NativeHeap.Free((void*)blocks);
    }

    internal static void* memcpy(void* destination, void* source, uint size)
    {
        Buffer.MemoryCopy(source, destination, size, size);
        return destination;
    }

    internal static void* memset(void* destination, int value, uint size)
    {
        for (uint i = 0; i < size; i++)
        {
            ((byte*)destination)[i] = (byte)value;
        }
        return destination;
    }

    internal static int* _errno()
    {
        return errno;
    }

    internal static void _invalid_parameter_noinfo()
    {
        // The CRT's version calls the invalid-parameter handler, which by default ends the
        // process. In this stub the call is only counted, and the caller goes on running.
        InvalidParameterCount++;
    }

    internal static void AfxThrowInvalidArgException()
    {
        // MFC throws a CInvalidArgException here, while this stub throws a managed
        // ArgumentException instead.
        throw new ArgumentException("Invalid argument");
    }

    internal static void AfxThrowUserException()
    {
        // MFC throws a CUserException here, while this stub throws a managed
        // InvalidOperationException instead.
        throw new InvalidOperationException("User exception");
    }

    internal static void CopyWorkStatistics(work_statistics_t* target, work_statistics_t* source)
    {
        memcpy(target, source, 228);
    }

    internal static void CopyWspomagItem(CWspomagItem* target, CWspomagItem* source)
    {
        memcpy(target, source, 22);
    }

    internal static void DestroyWspomagItem(CWspomagItem* item)
    {
        memset(item, 0, 22);
    }

    // Arrays, lists and archives

    internal static void** adiw(CPtrArray* array, int index)
    {
        return NativeHeap.State<PtrArray>(array).At(index);
    }

    internal static void* aarp(CPtrArray* array, int index)
    {
        return *adiw(array, index);
    }

    internal static int agcn(CPtrArray* array, void* element)
    {
        return NativeHeap.State<PtrArray>(array).Add((IntPtr)element);
    }

    internal static void ajlk(CPtrArray* array)
    {
        NativeHeap.State<PtrArray>(array).Set(new IntPtr[0]);
    }

    /// <summary>
    /// Sets element index, growing the array; the size is kept at +8 where Module1 reads it.
    /// </summary>
    internal static void akgg(CObArray* array, int index, CObject* element)
    {
        List<IntPtr> items = NativeHeap.State<List<IntPtr>>(array);
        while (items.Count <= index)
        {
            items.Add(IntPtr.Zero);
        }
        items[index] = (IntPtr)element;
        *(int*)((byte*)array + 8) = items.Count;
    }

    internal static void akgo(CAmDWordSet* set, uint value)
    {
        NativeHeap.State<HashSet<uint>>(set).Add(value);
    }

    internal static int aaks(CArchive* archive)
    {
        return NativeHeap.State<HostArchive>(archive).IsStoring ? 1 : 0;
    }

    internal static void ajjh(CArchive* archive, void* data, uint size)
    {
        byte[] bytes = new byte[size];
        Marshal.Copy((IntPtr)data, bytes, 0, (int)size);
        NativeHeap.State<HostArchive>(archive).Data.Write(bytes, 0, (int)size);
    }

    internal static void aakp(CArchive* archive, void* data, uint size)
    {
        byte[] bytes = new byte[size];
        NativeHeap.State<HostArchive>(archive).Data.Read(bytes, 0, (int)size);
        Marshal.Copy(bytes, 0, (IntPtr)data, (int)size);
    }

    internal static void ajjl(CArchive* archive, uint count)
    {
        ajjh(archive, &count, 4);
    }

    internal static uint ajjk(CArchive* archive)
    {
        uint count;
        aakp(archive, &count, 4);
        return count;
    }

    internal static void ajjj(CArchive* archive, ATL.CStringA* elements, int count)
    {
        for (int i = 0; i < count; i++)
        {
            if (aaks(archive) != 0)
            {
                byte[] text = elements[i].ToString().Select(c => (byte)c).ToArray();
                ajjl(archive, (uint)text.Length);
                fixed (byte* p = text)
                {
                    ajjh(archive, p, (uint)text.Length);
                }
            }
            else
            {
                sbyte[] text = new sbyte[ajjk(archive) + 1];
                fixed (sbyte* p = text)
                {
                    aakp(archive, p, (uint)text.Length - 1);
                }
                ajgr(elements + i);
                elements[i].text = NativeHeap.PinText(text);
            }
        }
    }

    internal static void zzs(CObject* obj, CArchive* archive)
    {
    }

    internal static int acla(CRecordset* recordset, short field)
    {
        return NativeHeap.State<List<int>>(recordset)[field];
    }

    internal static FIELDINFO* akgc(DATA* data, ushort field)
    {
        IntPtr info;
        return NativeHeap.State<Dictionary<ushort, IntPtr>>(data).TryGetValue(field, out info) ? (FIELDINFO*)info : null;
    }

    /// <summary>
    /// The field's data, which the host keeps in the FIELDINFO block after its 4-byte size.
    /// </summary>
    internal static byte* akgb(DATA* data, FIELDINFO* field)
    {
        return (byte*)field + 4;
    }

    internal static void ExchData(DATA* data, int field, void* value, int bGet, int size)
    {
        byte* fieldData = akgb(data, akgc(data, (ushort)field));
        if (bGet != 0)
        {
            memcpy(value, fieldData, (uint)size);
        }
        else
        {
            memcpy(fieldData, value, (uint)size);
        }
    }

    // STL helpers of the currency and string vectors

    internal static std.pair_CStringA* aeif(std.pair_CStringA* pair)
    {
        return pair;
    }

    internal static void aeix(std.pair_CStringA* pair, std.pair_CStringA* source)
    {
        ajgy((ATL.CStringA*)pair, (ATL.CStringA*)source);
        *(int*)((byte*)pair + 4) = *(int*)((byte*)source + 4);
    }

    internal static void aeiz(std.pair_CStringA* pair, std.tuple_CStringA* first, std.tuple_empty* second, std.bjd indices, std.bjc tmp)
    {
        ajgy((ATL.CStringA*)pair, aejd(first));
        *(int*)((byte*)pair + 4) = 0;
    }

    internal static void aihn(CLR_REPDOK.SWaluta* target, CLR_REPDOK.SWaluta* source)
    {
        memcpy(target, source, 16);
    }

    internal static void aiho(CLR_REPDOK.SWaluta* currency)
    {
        memset(currency, 0, 16);
    }

    internal static void aihz(CLR_REPDOK.DocTypeData* data)
    {
        ajgr((ATL.CStringA*)data);
        ajgr((ATL.CStringA*)((byte*)data + 4));
    }

    internal static void aiju(CLR_REPDOK.CfgData* data)
    {
        ajgr((ATL.CStringA*)((byte*)data + 4));
        ajgr((ATL.CStringA*)((byte*)data + 8));
    }

    internal static void aiot(ATL.CStringA* first, ATL.CStringA* last, std.allocator_CStringA* allocator)
    {
        aipt(first, last, allocator, default(std.dx));
    }

    internal static void aiou(CLR_REPDOK.SWaluta* first, CLR_REPDOK.SWaluta* last, std.allocator_SWaluta* allocator)
    {
        aipu(first, last, allocator, default(std.dx));
    }

    internal static uint aiph(std.vector_SWaluta* vector)
    {
        return aipk(aimw((std._Vector_alloc_SWaluta*)vector));
    }

    internal static CLR_REPDOK.SWaluta* aipv(CLR_REPDOK.SWaluta* first, CLR_REPDOK.SWaluta* last, CLR_REPDOK.SWaluta* dest, std.allocator_SWaluta* allocator)
    {
        for (; first != last; first = (CLR_REPDOK.SWaluta*)((byte*)first + 16), dest = (CLR_REPDOK.SWaluta*)((byte*)dest + 16))
        {
            aihn(dest, first);
        }
        return dest;
    }

    internal static void aipy(CLR_REPDOK.SWaluta* first, CLR_REPDOK.SWaluta* last, CLR_REPDOK.SWaluta* dest, std.allocator_SWaluta* allocator)
    {
        aipv(first, last, dest, allocator);
    }

    /// <summary>
    /// Inserts value at where into a full currency vector: moves it to a larger buffer first.
    /// </summary>
    internal static CLR_REPDOK.SWaluta* aioo(std.vector_SWaluta* vector, CLR_REPDOK.SWaluta* where, CLR_REPDOK.SWaluta* value)
    {
        CLR_REPDOK.SWaluta* first = (CLR_REPDOK.SWaluta*)*(int*)albw((std._Vector_alloc_SWaluta*)vector);
        CLR_REPDOK.SWaluta* last = (CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)vector);
        uint size = aimm(vector) + 1;
        uint capacity = aipe(vector, size);
        CLR_REPDOK.SWaluta* buffer = aipi(aimw((std._Vector_alloc_SWaluta*)vector), capacity);
        CLR_REPDOK.SWaluta* inserted = aipv(first, where, buffer, aimw((std._Vector_alloc_SWaluta*)vector));
        aihn(inserted, value);
        aipv(where, last, (CLR_REPDOK.SWaluta*)((byte*)inserted + 16), aimw((std._Vector_alloc_SWaluta*)vector));
        aipd(vector, buffer, size, capacity);
        return inserted;
    }

    // Containers without debug proxies: swapping and orphaning have nothing to update.

    internal static void aiqv(std._Container_base0* container, std._Container_base0* other)
    {
    }

    internal static void zqw(std._Container_base0* container)
    {
    }

    // Runtime classes and message maps

    private static T* ClassRecord<T>(string name) where T : unmanaged
    {
        IntPtr record;
        if (!classRecords.TryGetValue(name, out record))
        {
            record = (IntPtr)NativeHeap.New(24, name);
            classRecords[name] = record;
        }
        return (T*)record;
    }

    internal static CRuntimeClass* aaak() { return ClassRecord<CRuntimeClass>("CPersonalFilesDocumentsEmplWpfTblView"); }
    internal static CRuntimeClass* aabj() { return ClassRecord<CRuntimeClass>("CPersonalFilesDocumentsEmplControlObj"); }
    internal static CRuntimeClass* akba() { return ClassRecord<CRuntimeClass>("PersonalFilesConectedState"); }
    internal static CRuntimeClass* ahkb() { return ClassRecord<CRuntimeClass>("CWinFormsKsiegowaniaObj"); }
    internal static CRuntimeClass* akfa() { return ClassRecord<CRuntimeClass>("CEmpFlags"); }
    internal static AFX_MSGMAP* aely() { return ClassRecord<AFX_MSGMAP>("PersonalFilesConectedState.map"); }
    internal static AFX_MSGMAP* aeoo() { return ClassRecord<AFX_MSGMAP>("CPersonalFilesDocumentsEmplControlObj.map"); }
    internal static AFX_MSGMAP* aepq() { return ClassRecord<AFX_MSGMAP>("CPersonalFilesDocumentsEmplWpfTblView.map"); }
    internal static AFX_MSGMAP* agnb() { return ClassRecord<AFX_MSGMAP>("CWinFormsKsiegowaniaObj.map"); }

    // Windows and controls

    private static HostWindow Window(void* obj)
    {
        HostWindow window;
        if (!Windows.TryGetValue((IntPtr)obj, out window))
        {
            window = new HostWindow();
            Windows[(IntPtr)obj] = window;
        }
        return window;
    }

    internal static int aabu(CWpfTblControlObj* obj, sbyte* lpszName)
    {
        if (lpszName == null)
        {
            return 0;
        }
        Window(obj).Name = new string(lpszName);
        return 1;
    }

    internal static void aabv(CWpfTblControlObj* obj, int bAttached)
    {
        Window(obj).Attached = bAttached != 0;
    }

    internal static int aaby(CWpfTblControlObj* obj)
    {
        Window(obj).Attached = false;
        return 1;
    }

    internal static void ahkk(CMxWinFormsObj* obj, int bAttached)
    {
        Window(obj).Attached = bAttached != 0;
    }

    internal static int ahkm(CMxWinFormsObj* obj)
    {
        return Window(obj).Attached ? 1 : 0;
    }

    /// <summary>
    /// The managed control behind a handle that the host keeps in a native window object.
    /// </summary>
    internal static object abbs(int handle)
    {
        return GCHandle.FromIntPtr((IntPtr)handle).Target;
    }

    internal static object abgo(int handle)
    {
        return GCHandle.FromIntPtr((IntPtr)handle).Target;
    }

    internal static uint abqe(CEmployeeForm* form)
    {
        return *(uint*)form;
    }

    internal static IEmplData aeph(CPersonalFilesDocumentsEmplControlObj* obj, uint idEmpl)
    {
        IEmplData empl;
        EmplData.TryGetValue(idEmpl, out empl);
        return empl;
    }

    internal static short GetKeyState(int key)
    {
        // Win32 also sets the low-order bit when a key such as Caps Lock is toggled on. This stub
        // only ever sets the high bit (-32768), for keys held in KeysDown, so a toggled key always
        // reads as off.
        return (short)(KeysDown.Contains(key) ? -32768 : 0);
    }

    internal static void StartWaitCursor()
    {
        WaitCursorCount++;
    }

    internal static void StopWaitCursor()
    {
        if (WaitCursorCount > 0)
        {
            WaitCursorCount--;
        }
    }

    /// <summary>
    /// The host prints, or exports, the accounting documents of the window.
    /// </summary>
    internal static void agnh(CLR_KD.CWinFormsKsiegowaniaObj* obj, bool bExport)
    {
        KsiegowaniaOutput.Add(((IntPtr)obj, bExport));
    }

    // Rights, licence, settings and signals

    internal static int ajrp(uint right)
    {
        return UserRights.Contains(right) ? 1 : 0;
    }

    /// <summary>
    /// Functionality activation (the licence check): nothing is activated here.
    /// </summary>
    internal static int ajro(eFunActivityType activity)
    {
        return 0;
    }

    internal static int ajtk(CControlObject* obj, int right, uint baseId, CControlObject* user)
    {
        return ajrp((uint)right);
    }

    internal static CPrawaDanychMgr* GetPrawaDoDanychMgr()
    {
        return PrawaDoDanychMgr;
    }

    internal static uint ajnc()
    {
        return CurrentUser;
    }

    /// <summary>
    /// Reloads the user parameters from the database into the cache abfp reads.
    /// </summary>
    internal static void ajmi()
    {
        parameters = new Dictionary<(uint, int), int>(StoredParameters);
    }

    internal static int abfp(uint user, int parameter, int defaultValue)
    {
        int value;
        return parameters.TryGetValue((user, parameter), out value) ? value : defaultValue;
    }

    internal static bool agem()
    {
        return PackageX3;
    }

    internal static void akaz(int signal, uint wParam, int lParam, uint target, ESignalPriority priority, signal_mode_t mode)
    {
        Signals.Add(signal);
    }

    /// <summary>
    /// Reports a result to the user; 1 when it holds no error.
    /// </summary>
    internal static int ahol(Symfonia.Common.Defs.CResult result)
    {
        ReportedResults.Add(result);
        return result.Success ? 1 : 0;
    }

    // Personal files and documents

    /// <summary>
    /// Whether the personal-files service is configured: an administrator connection that is a
    /// remote service or a local one with a connection string. Refreshing first migrates settings
    /// saved in the old form.
    /// </summary>
    internal static bool aemg(PersonalFilesConectedState* state, bool bRefresh)
    {
        try
        {
            Sage.PL.Payroll.PersonalFiles.Interfaces.IPersonalFilesSettings settings = (Sage.PL.Payroll.PersonalFiles.Interfaces.IPersonalFilesSettings)Sage.PL.Payroll.Application.DIContainer.Resolve(typeof(Sage.PL.Payroll.PersonalFiles.Interfaces.IPersonalFilesSettings));
            if (bRefresh)
            {
                settings.MigrateConnectionSettings();
            }
            Sage.PL.Payroll.PersonalFiles.Interfaces.IServiceConnectionData data = settings.GetAdminConnectionData();
            return data != null && (!data.IsLocalService || !string.IsNullOrEmpty(data.LocalDBConnectionString));
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Destroys the proxy's delegate map, freeing the handle of its managed proxy.
    /// </summary>
    internal static void aenb(Sage.PL.Payroll.PersonalFiles.PersonalFilesConectedStateProxy* proxy)
    {
        ConectedStateProxyHandle* handle = (ConectedStateProxyHandle*)((byte*)proxy + 8);
        if (*(int*)handle != 0)
        {
            aenp(handle);
        }
    }

    internal static int aihv()
    {
        return Sage.PL.CommonDocuments.Client.ClientFacade.IsInitialized ? 1 : 0;
    }

    internal static int ailq(ATL.CStringA* strDocumentGuid, ATL.CStringA* strDocumentXml)
    {
        DocumentXml[strDocumentGuid->ToString()] = strDocumentXml->ToString();
        return 1;
    }

    // Employees

    internal static int aghz(CEmployeeMgr* mgr, CAmEmployee* employee, uint id, int bFull, int bCache)
    {
        CAmEmployee record;
        if (!NativeHeap.State<EmployeeMgr>(mgr).Employees.TryGetValue(id, out record))
        {
            return 0;
        }
        *employee = record;
        return 1;
    }

    internal static int akey(OptiReadMgr* cache, uint id, CAmEmployee* employee)
    {
        CAmEmployee record;
        if (!NativeHeap.State<Dictionary<uint, CAmEmployee>>(cache).TryGetValue(id, out record))
        {
            return 0;
        }
        *employee = record;
        return 1;
    }

    internal static void akex(OptiReadMgr* cache, uint id, CAmEmployee* employee)
    {
        NativeHeap.State<Dictionary<uint, CAmEmployee>>(cache)[id] = *employee;
    }

    /// <summary>
    /// Fills ids with the employees whose flags hold the export bits (on) or lack them (off).
    /// </summary>
    internal static void agis(CEmployeeMgr* mgr, int on, ushort wEksport, CAmEmployee* pEmpl, CDWordArray* ids)
    {
        List<uint> list = NativeHeap.State<List<uint>>(ids);
        list.Clear();
        list.AddRange(NativeHeap.State<EmployeeMgr>(mgr).Employees.Where(e => ((e.Value.EnFlags & wEksport) != 0) == (on != 0)).Select(e => e.Key));
    }

    internal static int agix(CEmployeeMgr* mgr, ATL.CStringA* strGuid, CAmEmployee* pEmpl)
    {
        NativeHeap.State<EmployeeMgr>(mgr).Guids[(IntPtr)pEmpl] = strGuid->ToString();
        return 1;
    }

    internal static int agiy(CEmployeeMgr* mgr, ATL.CStringA* strGuid, CAmEmployee* pEmpl)
    {
        EmployeeMgr state = NativeHeap.State<EmployeeMgr>(mgr);
        if (state.Guids.ContainsKey((IntPtr)pEmpl))
        {
            return 0;
        }
        state.Guids[(IntPtr)pEmpl] = strGuid->ToString();
        return 1;
    }

    /// <summary>
    /// Adds the employee record under the next free id and returns that id.
    /// </summary>
    internal static uint agjf(CEmployeeMgr* mgr, CEmployeeData* pEmpl, int flags)
    {
        EmployeeMgr state = NativeHeap.State<EmployeeMgr>(mgr);
        uint id = state.Employees.Count == 0 ? 1 : state.Employees.Keys.Max() + 1;
        state.Employees[id] = *(CAmEmployee*)pEmpl;
        return id;
    }

    // Queries and exports

    /// <summary>
    /// Destroys a chain query; the stand-in's queries hold no resources.
    /// </summary>
    internal static void akff(CAmChainQuery* query)
    {
    }

    internal static void akge(CBtbase* btbase)
    {
        ajgr((ATL.CStringA*)((byte*)btbase + 160));
    }

    /// <summary>
    /// Exports the documents of the export object to accounting; returns how many went out.
    /// </summary>
    internal static int akgl(CExportImportFK* export, int bRaport, int bSumuj)
    {
        return NativeHeap.State<HashSet<uint>>((byte*)export + 1161).Count;
    }
}
