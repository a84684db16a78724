using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe int aijv(sbyte* __unnamed000)
    {
        Symfonia.Common.Defs.CResult a = null;
        int b;
        System.Exception c = null;
        a = new Symfonia.Common.Defs.CResult("CLR_REPDOK::ShowDocumentDetails");
        // When aihv returns 0, 0 is returned without building an error.
        if (aihv() == 0)
        {
            b = 0;
        }
        else
        {
            // Otherwise an exception is thrown and caught on the spot, so it ends up recorded in a
            // and reported through ahol.
            try
            {
                throw new System.Exception("Nieprawidłowy sposób użycia");
            }
            catch (System.Exception __exception)
            {
                c = __exception;
                a.Add(c);
            }

            b = ahol(a);
        }

        return b;
    }

    internal static int ailb()
    {
        int a;
        // Until the facade is initialized, 0 is returned without touching it; the same holds for
        // ailc and aild.
        if (Sage.PL.CommonDocuments.Client.ClientFacade.IsInitialized)
        {
            a = Sage.PL.CommonDocuments.Client.ClientFacade.IsAutomationBusy ? 1 : 0;
        }
        else
        {
            a = 0;
        }

        return a;
    }

    internal static int ailc()
    {
        bool b;
        if (!Sage.PL.CommonDocuments.Client.ClientFacade.IsInitialized)
        {
            b = false;
        }
        else
        {
            b = Sage.PL.Tools.ParametersService.GetBoolParameterValue(Sage.PL.DocumentsSystem.ParametersFuncionality.EDF_Allow_Sending_NotSigned);
        }

        return b ? 1 : 0;
    }

    internal static int aild()
    {
        int a;
        if (Sage.PL.CommonDocuments.Client.ClientFacade.IsInitialized)
        {
            a = Sage.PL.CommonDocuments.Client.ClientFacade.IsInPresumedAgreementMode ? 1 : 0;
        }
        else
        {
            a = 0;
        }

        return a;
    }

    internal static unsafe int ailp(ATL.CStringA* strDocumentGuid, ATL.CStringA* strDocumentXml)
    {
        return ailq(strDocumentGuid, strDocumentXml);
    }

    internal static unsafe CLR_REPDOK.SagePLPerformanceMeter* aimb(CLR_REPDOK.SagePLPerformanceMeter* a, sbyte* lpszOperation, sbyte* lpszAdditionalInfo)
    {
        // Each call pushes one entry. aimc pops one, so every aimb must be matched by exactly one
        // aimc.
        CLR_REPDOK.PerfMeterDict.Push(new string(lpszOperation), new string(lpszAdditionalInfo));
        return a;
    }

    internal static unsafe void aimc(CLR_REPDOK.SagePLPerformanceMeter* a)
    {
        CLR_REPDOK.PerfMeterDict.Pop();
    }

    internal static unsafe void aimd(CLR_REPDOK.RepeatAskScope* a, sbyte* messageGuid)
    {
        // Text that is not a GUID makes the Guid constructor throw, and nothing is registered.
        System.Guid b = new System.Guid(new string(messageGuid));
        CLR_REPDOK.RepeatAsk.Add(b);
    }

    internal static unsafe void aimd(CLR_REPDOK.RepeatAskScope* a, sbyte* messageGuid, sbyte* personalizedExtraQuestion)
    {
        System.Guid b = new System.Guid(new string(messageGuid));
        CLR_REPDOK.RepeatAsk.Add(b, new string(personalizedExtraQuestion));
    }

    internal static unsafe void aime(CLR_REPDOK.RepeatAskScope* a)
    {
        // Clears every registered question, not only those added through this scope.
        CLR_REPDOK.RepeatAsk.RemoveAll();
    }

    /// <summary>
    /// Sets the first two ints to 0 and the next two to 1, then empties the array at +16 so it owns
    /// no buffer.
    /// </summary>
    internal static unsafe void aimf(CLR_REPDOK.RdfDocumentInfo* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 1;
        *(int*)((nint)a + 12) = 1;
        ainz((CStringArray*)((nint)a + 16));
    }

    internal static unsafe int aimh(sbyte* strDocumentGuid)
    {
        Symfonia.Common.Defs.CResult a = null;
        Symfonia.Common.Defs.IIdentifier b;
        Sage.PL.Documents.IDocument c = null;
        b = null;
        int d;
        System.Exception e = null;
        a = new Symfonia.Common.Defs.CResult("CLR_REPDOK::ShowDocumentLink");
        if (aihv() == 0)
        {
            d = 0;
        }
        else
        {
            // Exceptions, including one from a malformed GUID string, are recorded in a instead of
            // propagating to native code.
            try
            {
                c = null;
                b = new Symfonia.Common.Defs.CIdentifier(new string(strDocumentGuid));
                // Shows the link only if the document loads, is non-null and its type passes the
                // authorization check. Any other outcome returns ahol's result without adding an
                // error.
                if (Sage.PL.Documents.Services.FDocuments.GetDocument(b, ref c).Success && null != c && Sage.PL.DocumentsSystem.Services.DocumentsSystemManager.TestDocumentTypeAuthorization(c.TypeId.GuidId).Success)
                {
                    System.Guid f = b.GuidId;
                    a.Check(Sage.PL.CommonDocuments.Client.ClientFacade.ShowDocumentLink(f));
                }
            }
            catch (System.Exception __exception1)
            {
                e = __exception1;
                a.Add(e);
            }

            d = ahol(a);
        }

        return d;
    }

    internal static unsafe ATL.CStringA* aimi(std.vector_CStringA* a, uint _Pos)
    {
        // No bounds check; _Pos must be below the size.
        return (ATL.CStringA*)(*(int*)albu((std._Vector_alloc_CStringA*)a) + (int)(_Pos * 4u));
    }

    internal static unsafe uint aimj(std.vector_CStringA* a)
    {
        // Byte distance shifted by 2 gives the 4-byte element count: 12 bytes apart is 3 elements.
        return (uint)(*(int*)aims((std._Vector_alloc_CStringA*)a) - *(int*)aimt((std._Vector_alloc_CStringA*)a) >> 2);
    }

    internal static unsafe void aimk(std.vector_CStringA* a)
    {
        aimy(a);
    }

    internal static unsafe CLR_REPDOK.SWaluta* aiml(std.vector_SWaluta* a, uint _Pos)
    {
        return (CLR_REPDOK.SWaluta*)(*(int*)albw((std._Vector_alloc_SWaluta*)a) + (int)(_Pos * 16u));
    }

    internal static unsafe uint aimm(std.vector_SWaluta* a)
    {
        // Shifted by 4 for 16-byte currency records: 48 bytes apart is 3 elements.
        return (uint)(*(int*)aimu((std._Vector_alloc_SWaluta*)a) - *(int*)aimv((std._Vector_alloc_SWaluta*)a) >> 4);
    }

    internal static unsafe void aimn(std.vector_SWaluta* a, CLR_REPDOK.SWaluta* _Val)
    {
        aimo(a, _Val);
    }

    /// <summary>
    /// With spare room the element is built in place; a full buffer goes through aioo at the
    /// current end.
    /// </summary>
    internal static unsafe void aimo(std.vector_SWaluta* a, CLR_REPDOK.SWaluta* b)
    {
        if (ainb(a))
        {
            aimp(a, aiol(b));
        }
        else
        {
            CLR_REPDOK.SWaluta* c = aioo(a, (CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)a), aiol(b));
        }
    }

    internal static unsafe void aimp(std.vector_SWaluta* a, CLR_REPDOK.SWaluta* b)
    {
        // Constructs first and advances last by 16 bytes afterwards, so a throwing copy leaves the
        // size unchanged.
        aion(aimw((std._Vector_alloc_SWaluta*)a), aiom((CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)a)), aiol(b));
        aimz(a, (CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)a), (CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)a));
        CLR_REPDOK.SWaluta** d = albv((std._Vector_alloc_SWaluta*)a);
        *(int*)d = *(int*)d + 16;
    }

    internal static unsafe void aimq(std.vector_SWaluta* a)
    {
        aina(a);
    }

    internal static unsafe std.vector_SWaluta* aimr(std.vector_SWaluta* a)
    {
        aimx((std._Vector_alloc_SWaluta*)a);
        return a;
    }

    /// <summary>
    /// Vector layout assumes 4-byte pointers: +0 first, +4 last, +8 end of capacity. The aine and
    /// albz paths reach the same address.
    /// </summary>
    internal static unsafe ATL.CStringA** aims(std._Vector_alloc_CStringA* a)
    {
        return (ATL.CStringA**)((nint)aine(a) + 4);
    }

    internal static unsafe ATL.CStringA** aimt(std._Vector_alloc_CStringA* a)
    {
        return (ATL.CStringA**)aine(a);
    }

    internal static unsafe ATL.CStringA** albu(std._Vector_alloc_CStringA* a)
    {
        return (ATL.CStringA**)albz(a);
    }

    internal static unsafe CLR_REPDOK.SWaluta** aimu(std._Vector_alloc_SWaluta* a)
    {
        return (CLR_REPDOK.SWaluta**)((nint)ainj(a) + 4);
    }

    internal static unsafe CLR_REPDOK.SWaluta** albv(std._Vector_alloc_SWaluta* a)
    {
        return (CLR_REPDOK.SWaluta**)((nint)alcc(a) + 4);
    }

    internal static unsafe CLR_REPDOK.SWaluta** aimv(std._Vector_alloc_SWaluta* a)
    {
        return (CLR_REPDOK.SWaluta**)ainj(a);
    }

    internal static unsafe CLR_REPDOK.SWaluta** albw(std._Vector_alloc_SWaluta* a)
    {
        return (CLR_REPDOK.SWaluta**)alcc(a);
    }

    internal static unsafe std.allocator_SWaluta* aimw(std._Vector_alloc_SWaluta* a)
    {
        return ainh((std._Compressed_pair_SWaluta*)a);
    }

    internal static unsafe std._Vector_alloc_SWaluta* aimx(std._Vector_alloc_SWaluta* a)
    {
        std._Zero_then_variadic_args_t b;
        aios((std._Compressed_pair_SWaluta*)a, b);
        return a;
    }

    /// <summary>
    /// Clears the 4-byte vector: destroys [first, last) and frees capacity-many slots. The pointers
    /// are zeroed afterwards, so a second call does nothing.
    /// </summary>
    internal static unsafe void aimy(std.vector_CStringA* a)
    {
        aing((std._Vector_alloc_CStringA*)a);
        if (*(int*)albu((std._Vector_alloc_CStringA*)a) != 0)
        {
            ainm(a, (ATL.CStringA*)*(int*)albu((std._Vector_alloc_CStringA*)a), (ATL.CStringA*)*(int*)albt((std._Vector_alloc_CStringA*)a));
            aino(ainf((std._Vector_alloc_CStringA*)a), (ATL.CStringA*)*(int*)albu((std._Vector_alloc_CStringA*)a), ainn(a));
            *(int*)albu((std._Vector_alloc_CStringA*)a) = 0;
            *(int*)albt((std._Vector_alloc_CStringA*)a) = 0;
            *(int*)aind((std._Vector_alloc_CStringA*)a) = 0;
        }
    }

    internal static unsafe void aimz(std.vector_SWaluta* a, CLR_REPDOK.SWaluta* A_0, CLR_REPDOK.SWaluta* A_1)
    {
    }

    internal static unsafe void aina(std.vector_SWaluta* a)
    {
        ainl((std._Vector_alloc_SWaluta*)a);
        if (*(int*)albw((std._Vector_alloc_SWaluta*)a) != 0)
        {
            ainp(a, (CLR_REPDOK.SWaluta*)*(int*)albw((std._Vector_alloc_SWaluta*)a), (CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)a));
            ainr(aimw((std._Vector_alloc_SWaluta*)a), (CLR_REPDOK.SWaluta*)*(int*)albw((std._Vector_alloc_SWaluta*)a), ainq(a));
            *(int*)albw((std._Vector_alloc_SWaluta*)a) = 0;
            *(int*)albv((std._Vector_alloc_SWaluta*)a) = 0;
            *(int*)alcb((std._Vector_alloc_SWaluta*)a) = 0;
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ainb(std.vector_SWaluta* a)
    {
        int c;
        // True when the end-of-capacity pointer differs from the last pointer, meaning one more
        // element fits without reallocating.
        if (*(int*)aini((std._Vector_alloc_SWaluta*)a) != *(int*)aimu((std._Vector_alloc_SWaluta*)a))
        {
            c = 1;
        }
        else
        {
            c = 0;
        }

        return c != 0;
    }

    /// <summary>
    /// Move: takes over _Right's three pointers and clears them, so only one vector ever frees the
    /// buffer.
    /// </summary>
    internal static unsafe void ainc(std.vector_SWaluta* a, std.vector_SWaluta* _Right, std.dd __unnamed001)
    {
        aink((std._Vector_alloc_SWaluta*)a, (std._Vector_alloc_SWaluta*)_Right);
        *(int*)albw((std._Vector_alloc_SWaluta*)a) = *(int*)albw((std._Vector_alloc_SWaluta*)_Right);
        *(int*)albv((std._Vector_alloc_SWaluta*)a) = *(int*)albv((std._Vector_alloc_SWaluta*)_Right);
        *(int*)alcb((std._Vector_alloc_SWaluta*)a) = *(int*)alcb((std._Vector_alloc_SWaluta*)_Right);
        *(int*)albw((std._Vector_alloc_SWaluta*)_Right) = 0;
        *(int*)albv((std._Vector_alloc_SWaluta*)_Right) = 0;
        *(int*)alcb((std._Vector_alloc_SWaluta*)_Right) = 0;
    }

    internal static unsafe ATL.CStringA** aind(std._Vector_alloc_CStringA* a)
    {
        return (ATL.CStringA**)((nint)albz(a) + 8);
    }

    internal static unsafe ATL.CStringA** albt(std._Vector_alloc_CStringA* a)
    {
        return (ATL.CStringA**)((nint)albz(a) + 4);
    }

    internal static unsafe std._Vector_val_CStringA* aine(std._Vector_alloc_CStringA* a)
    {
        return ains((std._Compressed_pair_CStringA*)a);
    }

    internal static unsafe std._Vector_val_CStringA* albz(std._Vector_alloc_CStringA* a)
    {
        return alcd((std._Compressed_pair_CStringA*)a);
    }

    internal static unsafe std.allocator_CStringA* ainf(std._Vector_alloc_CStringA* a)
    {
        return aint((std._Compressed_pair_CStringA*)a);
    }

    internal static unsafe void aing(std._Vector_alloc_CStringA* a)
    {
        zqw((std._Container_base0*)albz(a));
    }

    internal static unsafe std.allocator_SWaluta* ainh(std._Compressed_pair_SWaluta* a)
    {
        return (std.allocator_SWaluta*)a;
    }

    internal static unsafe CLR_REPDOK.SWaluta** aini(std._Vector_alloc_SWaluta* a)
    {
        return (CLR_REPDOK.SWaluta**)((nint)ainj(a) + 8);
    }

    internal static unsafe CLR_REPDOK.SWaluta** alcb(std._Vector_alloc_SWaluta* a)
    {
        return (CLR_REPDOK.SWaluta**)((nint)alcc(a) + 8);
    }

    internal static unsafe std._Vector_val_SWaluta* ainj(std._Vector_alloc_SWaluta* a)
    {
        return ainu((std._Compressed_pair_SWaluta*)a);
    }

    internal static unsafe std._Vector_val_SWaluta* alcc(std._Vector_alloc_SWaluta* a)
    {
        return alce((std._Compressed_pair_SWaluta*)a);
    }

    internal static unsafe void aink(std._Vector_alloc_SWaluta* a, std._Vector_alloc_SWaluta* _Right)
    {
        aiqv((std._Container_base0*)alcc(a), (std._Container_base0*)alcc(_Right));
    }

    internal static unsafe void ainl(std._Vector_alloc_SWaluta* a)
    {
        zqw((std._Container_base0*)alcc(a));
    }

    internal static unsafe void ainm(std.vector_CStringA* a, ATL.CStringA* _First, ATL.CStringA* _Last)
    {
        aiot(_First, _Last, ainf((std._Vector_alloc_CStringA*)a));
    }

    internal static unsafe uint ainn(std.vector_CStringA* a)
    {
        return (uint)(*(int*)alby((std._Vector_alloc_CStringA*)a) - *(int*)aimt((std._Vector_alloc_CStringA*)a) >> 2);
    }

    /// <summary>
    /// _Count is the capacity in elements, not the size; the freed byte count is _Count * 4.
    /// </summary>
    internal static unsafe void aino(std.allocator_CStringA* a, ATL.CStringA* _Ptr, uint _Count)
    {
        zok((void*)_Ptr, _Count * 4u);
    }

    internal static unsafe void ainp(std.vector_SWaluta* a, CLR_REPDOK.SWaluta* _First, CLR_REPDOK.SWaluta* _Last)
    {
        aiou(_First, _Last, aimw((std._Vector_alloc_SWaluta*)a));
    }

    internal static unsafe uint ainq(std.vector_SWaluta* a)
    {
        return (uint)(*(int*)aini((std._Vector_alloc_SWaluta*)a) - *(int*)aimv((std._Vector_alloc_SWaluta*)a) >> 4);
    }

    internal static unsafe void ainr(std.allocator_SWaluta* a, CLR_REPDOK.SWaluta* _Ptr, uint _Count)
    {
        zok((void*)_Ptr, _Count * 16u);
    }

    internal static unsafe std._Vector_val_CStringA* ains(std._Compressed_pair_CStringA* a)
    {
        return (std._Vector_val_CStringA*)a;
    }

    internal static unsafe std._Vector_val_CStringA* alcd(std._Compressed_pair_CStringA* a)
    {
        return (std._Vector_val_CStringA*)a;
    }

    internal static unsafe std.allocator_CStringA* aint(std._Compressed_pair_CStringA* a)
    {
        return (std.allocator_CStringA*)a;
    }

    internal static unsafe ATL.CStringA** alby(std._Vector_alloc_CStringA* a)
    {
        return (ATL.CStringA**)((nint)aine(a) + 8);
    }

    internal static unsafe std._Vector_val_SWaluta* ainu(std._Compressed_pair_SWaluta* a)
    {
        return (std._Vector_val_SWaluta*)a;
    }

    internal static unsafe std._Vector_val_SWaluta* alce(std._Compressed_pair_SWaluta* a)
    {
        return (std._Vector_val_SWaluta*)a;
    }

    /// <summary>
    /// Empties the doc-type list. Each node's data at node + 8 is destroyed with flag 0, so node
    /// memory is not freed one by one; the pointer at +20 is passed to ajjm and then cleared.
    /// </summary>
    internal static unsafe void ainw(CDocTypeDataList* a)
    {
        CDocTypeDataList.CNode* b = (CDocTypeDataList.CNode*)*(int*)((nint)a + 4);
        while (b != null)
        {
            aiow((CLR_REPDOK.DocTypeData*)((nint)b + 8), 0u);
            // The next-node pointer is the first field of each node.
            b = (CDocTypeDataList.CNode*)*(int*)b;
        }

        *(int*)((nint)a + 12) = 0;
        *(int*)((nint)a + 16) = 0;
        *(int*)((nint)a + 8) = 0;
        *(int*)((nint)a + 4) = 0;
        ajjm(*(int*)((nint)a + 20));
        *(int*)((nint)a + 20) = 0;
    }

    internal static unsafe int ainy(CStringArray* a)
    {
        return *(int*)((nint)a + 8);
    }

    internal static unsafe void ainz(CStringArray* a)
    {
        aipn(a, 0, -1);
    }

    /// <summary>
    /// Valid indices are 0 to size - 1; anything else throws rather than returning a pointer.
    /// </summary>
    internal static unsafe ATL.CStringA* aioa(CStringArray* a, int nIndex)
    {
        ATL.CStringA* b = default;
        if (nIndex >= 0 && nIndex < *(int*)((nint)a + 8))
        {
            b = (ATL.CStringA*)(*(int*)((nint)a + 4) + nIndex * 4);
        }
        else
        {
            AfxThrowInvalidArgException();
        }

        return b;
    }

    /// <summary>
    /// Appends at the old size and returns that index: with 3 elements it returns 3.
    /// </summary>
    internal static unsafe int aiob(CStringArray* a, ATL.CStringA* newElement)
    {
        int b = *(int*)((nint)a + 8);
        aipo(a, b, newElement);
        return b;
    }

    /// <summary>
    /// Storing writes the element count; loading reads it and resizes first, so the element pass
    /// below has room for every element.
    /// </summary>
    internal static unsafe void aiod(CStringArray* a, CArchive* A_0)
    {
        zzs((CObject*)a, A_0);
        if (aaks(A_0) != 0)
        {
            ajjl(A_0, (uint)(*(int*)((nint)a + 8)));
        }
        else
        {
            uint b = ajjk(A_0);
            aipn(a, (int)b, -1);
        }

        ajjj(A_0, (ATL.CStringA*)*(int*)((nint)a + 4), *(int*)((nint)a + 8));
    }

    internal static unsafe void aiog(CCfgDataList* a)
    {
        CCfgDataList.CNode* b = (CCfgDataList.CNode*)*(int*)((nint)a + 4);
        while (b != null)
        {
            aipa((CLR_REPDOK.CfgData*)((nint)b + 8), 0u);
            b = (CCfgDataList.CNode*)*(int*)b;
        }

        *(int*)((nint)a + 12) = 0;
        *(int*)((nint)a + 16) = 0;
        *(int*)((nint)a + 8) = 0;
        *(int*)((nint)a + 4) = 0;
        ajjm(*(int*)((nint)a + 20));
        *(int*)((nint)a + 20) = 0;
    }

    internal static unsafe __POSITION* aioh(CCfgDataList* a)
    {
        return (__POSITION*)*(int*)((nint)a + 4);
    }

    /// <summary>
    /// Returns the data at *rPosition and advances it to the next node. The position becomes null
    /// after the last node and must not be null on entry.
    /// </summary>
    internal static unsafe CLR_REPDOK.CfgData* aioi(CCfgDataList* a, __POSITION** rPosition)
    {
        CCfgDataList.CNode* b = (CCfgDataList.CNode*)*(int*)rPosition;
        *(int*)rPosition = *(int*)b;
        return (CLR_REPDOK.CfgData*)((nint)b + 8);
    }

    internal static unsafe CLR_REPDOK.SWaluta* aiol(CLR_REPDOK.SWaluta* _Arg)
    {
        return _Arg;
    }

    internal static unsafe CLR_REPDOK.SWaluta* aiom(CLR_REPDOK.SWaluta* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void aion(std.allocator_SWaluta* __unnamed000, CLR_REPDOK.SWaluta* _Ptr, CLR_REPDOK.SWaluta* a)
    {
        aihn((CLR_REPDOK.SWaluta*)@new(16u, (void*)_Ptr), aiol(a));
    }

    internal static unsafe std.allocator_SWaluta* aiop(std.allocator_SWaluta* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Vector_alloc_SWaluta* aioq(std._Vector_alloc_SWaluta* a, std.allocator_SWaluta* _Al)
    {
        std._One_then_variadic_args_t b;
        aips((std._Compressed_pair_SWaluta*)a, b, aipr(_Al));
        return a;
    }

    internal static unsafe std.vector_SWaluta* aior(std.vector_SWaluta* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Compressed_pair_SWaluta* aios(std._Compressed_pair_SWaluta* a, std._Zero_then_variadic_args_t A_0)
    {
        aipj((std.allocator_SWaluta*)a);
        aipb((std._Vector_val_SWaluta*)a);
        return a;
    }

    internal static unsafe CLR_REPDOK.DocTypeData* aiov(CLR_REPDOK.DocTypeData* a, CLR_REPDOK.DocTypeData* A_0)
    {
        ajgv((ATL.CStringA*)a, (ATL.CStringA*)A_0);
        ajgv((ATL.CStringA*)((nint)a + 4), (ATL.CStringA*)((nint)A_0 + 4));
        return a;
    }

    /// <summary>
    /// Destructor helper: bit 0 of A_0 also releases the 8-byte record. List clearing passes 0
    /// because nodes do not own separate blocks.
    /// </summary>
    internal static unsafe void* aiow(CLR_REPDOK.DocTypeData* a, uint A_0)
    {
        aihz(a);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)a, 8u);
        }

        return (void*)a;
    }

    /// <summary>
    /// The int at +0 is copied directly; the two fields at +4 and +8 go through ajgv.
    /// </summary>
    internal static unsafe CLR_REPDOK.CfgData* aioz(CLR_REPDOK.CfgData* a, CLR_REPDOK.CfgData* A_0)
    {
        *(int*)a = *(int*)A_0;
        ajgv((ATL.CStringA*)((nint)a + 4), (ATL.CStringA*)((nint)A_0 + 4));
        ajgv((ATL.CStringA*)((nint)a + 8), (ATL.CStringA*)((nint)A_0 + 8));
        return a;
    }

    internal static unsafe void* aipa(CLR_REPDOK.CfgData* a, uint A_0)
    {
        aiju(a);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)a, 12u);
        }

        return (void*)a;
    }

    internal static unsafe std._Vector_val_SWaluta* aipb(std._Vector_val_SWaluta* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        *(int*)((nint)a + 8) = 0;
        return a;
    }

    /// <summary>
    /// Installs a new buffer. Old elements are destroyed and their storage freed first, so they
    /// must already have been copied out. Size 3 and capacity 5 put the last pointer at +48 and the
    /// end pointer at +80.
    /// </summary>
    internal static unsafe void aipd(std.vector_SWaluta* a, CLR_REPDOK.SWaluta* _Newvec, uint _Newsize, uint _Newcapacity)
    {
        ainl((std._Vector_alloc_SWaluta*)a);
        if (*(int*)albw((std._Vector_alloc_SWaluta*)a) != 0)
        {
            ainp(a, (CLR_REPDOK.SWaluta*)*(int*)albw((std._Vector_alloc_SWaluta*)a), (CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)a));
            ainr(aimw((std._Vector_alloc_SWaluta*)a), (CLR_REPDOK.SWaluta*)*(int*)albw((std._Vector_alloc_SWaluta*)a), ainq(a));
        }

        *(int*)albw((std._Vector_alloc_SWaluta*)a) = (int)_Newvec;
        *(int*)albv((std._Vector_alloc_SWaluta*)a) = (int)((nint)_Newvec + (int)_Newsize * 16);
        *(int*)alcb((std._Vector_alloc_SWaluta*)a) = (int)((nint)_Newvec + (int)_Newcapacity * 16);
    }

    /// <summary>
    /// New capacity for the currency vector: grow by half, or to _Newsize if that is larger.
    /// Capacity 10 gives 15; capacity 10 with 20 requested gives 20.
    /// </summary>
    internal static unsafe uint aipe(std.vector_SWaluta* a, uint _Newsize)
    {
        uint b;
        uint c = ainq(a);
        // Compared against max minus c/2 so that c + c/2 can never overflow. Near the limit,
        // exactly _Newsize is used.
        if (c > aiph(a) - c / 2u)
        {
            b = _Newsize;
        }
        else
        {
            uint d = c + c / 2u;
            if (d < _Newsize)
            {
                b = _Newsize;
            }
            else
            {
                b = d;
            }
        }

        return b;
    }

    internal static unsafe CLR_REPDOK.SWaluta* aipg(std.vector_SWaluta* a, CLR_REPDOK.SWaluta* _First, CLR_REPDOK.SWaluta* _Last, CLR_REPDOK.SWaluta* _Dest)
    {
        return aipv(_First, _Last, _Dest, aimw((std._Vector_alloc_SWaluta*)a));
    }

    internal static unsafe CLR_REPDOK.SWaluta* aipi(std.allocator_SWaluta* a, uint _Count)
    {
        return (CLR_REPDOK.SWaluta*)zoj(aipx(_Count));
    }

    internal static unsafe std.allocator_SWaluta* aipj(std.allocator_SWaluta* a)
    {
        return a;
    }

    /// <summary>
    /// Largest element count whose 16-byte total still fits in 32 bits; matches the limit in aipx.
    /// </summary>
    internal static unsafe uint aipk(std.allocator_SWaluta* A_0)
    {
        return 268435455u;
    }

    internal static unsafe std.allocator_SWaluta* albx(std._Vector_alloc_SWaluta* a)
    {
        return alca((std._Compressed_pair_SWaluta*)a);
    }

    internal static unsafe void aipl(std.vector_SWaluta* a, CLR_REPDOK.SWaluta* _First, CLR_REPDOK.SWaluta* _Last, CLR_REPDOK.SWaluta* _Dest, std.dx __unnamed003)
    {
        aipy(_First, _Last, _Dest, aimw((std._Vector_alloc_SWaluta*)a));
    }

    internal static unsafe std.allocator_SWaluta* alca(std._Compressed_pair_SWaluta* a)
    {
        return (std.allocator_SWaluta*)a;
    }

    /// <summary>
    /// SetSize for the 4-byte-element array: +4 is the buffer, +8 the size, +12 the capacity, +16
    /// the grow-by. A negative size throws; nGrowBy of -1 keeps the stored grow-by.
    /// </summary>
    internal static unsafe void aipn(CStringArray* a, int nNewSize, int nGrowBy)
    {
        if (nNewSize < 0)
        {
            AfxThrowInvalidArgException();
        }

        if (nGrowBy >= 0)
        {
            *(int*)((nint)a + 16) = nGrowBy;
        }

        int b, c;
        ATL.CStringA* d;
        int e, f, h;
        if (nNewSize == 0)
        {
            // Size zero destroys every element and frees the buffer, so capacity drops to 0 as
            // well.
            if (*(int*)((nint)a + 4) != 0)
            {
                int i = 0;
                while (i < *(int*)((nint)a + 8))
                {
                    aads((ATL.CStringA*)(*(int*)((nint)a + 4) + i * 4), 0u);
                    i = i + 1;
                }

                ajgs((void*)*(int*)((nint)a + 4));
                *(int*)((nint)a + 4) = 0;
            }

            *(int*)((nint)a + 12) = 0;
            *(int*)((nint)a + 8) = 0;
        }
        else
        {
            uint l;
            int m;
            // First allocation reserves max(nNewSize, grow-by) slots: size 3 with grow-by 10 gives
            // capacity 10. Only the first nNewSize slots are constructed; the rest stay zeroed.
            if (*(int*)((nint)a + 4) == 0)
            {
                int o;
                if (nNewSize > *(int*)((nint)a + 16))
                {
                    o = nNewSize;
                }
                else
                {
                    o = *(int*)((nint)a + 16);
                }

                l = (uint)o;
                byte* n = (byte*)ajkh(l * 4u);
                *(int*)((nint)a + 4) = (int)n;
                memset((void*)*(int*)((nint)a + 4), 0, l * 4u);
                h = 0;
                while (h < nNewSize)
                {
                    ajgy((ATL.CStringA*)@new(4u, (void*)(*(int*)((nint)a + 4) + h * 4)));
                    h = h + 1;
                }

                *(int*)((nint)a + 8) = nNewSize;
                *(int*)((nint)a + 12) = (int)l;
            }
            else if (nNewSize <= *(int*)((nint)a + 12))
            {
                // Within capacity nothing is reallocated. Only the slots entering or leaving the
                // live range are constructed or destroyed.
                if (nNewSize > *(int*)((nint)a + 8))
                {
                    memset((void*)(*(int*)((nint)a + 4) + *(int*)((nint)a + 8) * 4), 0, (uint)((nNewSize - *(int*)((nint)a + 8)) * 4));
                    f = 0;
                    while (f < nNewSize - *(int*)((nint)a + 8))
                    {
                        ajgy((ATL.CStringA*)@new(4u, (void*)(*(int*)((nint)a + 4) + *(int*)((nint)a + 8) * 4 + f * 4)));
                        f = f + 1;
                    }
                }
                else if (*(int*)((nint)a + 8) > nNewSize)
                {
                    e = 0;
                    while (e < *(int*)((nint)a + 8) - nNewSize)
                    {
                        aads((ATL.CStringA*)(*(int*)((nint)a + 4) + nNewSize * 4 + e * 4), 0u);
                        e = e + 1;
                    }
                }

                *(int*)((nint)a + 8) = nNewSize;
            }
            else
            {
                // A grow-by of 0 means automatic: size/8, clamped to 4..1024. Size 100 grows by 12
                // and size 16 by 4.
                nGrowBy = *(int*)((nint)a + 16);
                if (nGrowBy == 0)
                {
                    nGrowBy = *(int*)((nint)a + 8) / 8;
                    if (nGrowBy < 4)
                    {
                        m = 4;
                    }
                    else
                    {
                        int p;
                        if (nGrowBy > 1024)
                        {
                            p = 1024;
                        }
                        else
                        {
                            p = nGrowBy;
                        }

                        m = p;
                    }

                    nGrowBy = m;
                }

                // New capacity is max(nNewSize, capacity + grow-by). Capacity 100 plus 12, with
                // 101 requested, gives 112.
                if (nNewSize < *(int*)((nint)a + 12) + nGrowBy)
                {
                    b = *(int*)((nint)a + 12) + nGrowBy;
                }
                else
                {
                    b = nNewSize;
                }

                // A sum smaller than the old capacity means the int overflowed, so it throws
                // instead of allocating a short buffer.
                if (b < *(int*)((nint)a + 12))
                {
                    AfxThrowInvalidArgException();
                }

                d = (ATL.CStringA*)ajkh((uint)(b * 4));
                // Old elements are copied as raw bytes and never destroyed, so the old buffer is
                // freed below without running element destructors.
                aejm((void*)d, (uint)(b * 4), (void*)*(int*)((nint)a + 4), (uint)(*(int*)((nint)a + 8) * 4));
                memset((void*)((nint)d + *(int*)((nint)a + 8) * 4), 0, (uint)((nNewSize - *(int*)((nint)a + 8)) * 4));
                c = 0;
                while (c < nNewSize - *(int*)((nint)a + 8))
                {
                    ajgy((ATL.CStringA*)@new(4u, (void*)((nint)d + *(int*)((nint)a + 8) * 4 + c * 4)));
                    c = c + 1;
                }

                ajgs((void*)*(int*)((nint)a + 4));
                *(int*)((nint)a + 4) = (int)d;
                *(int*)((nint)a + 8) = nNewSize;
                *(int*)((nint)a + 12) = b;
            }
        }
    }

    /// <summary>
    /// A negative index throws. An index at or beyond the size grows the array to nIndex + 1 before
    /// assigning.
    /// </summary>
    internal static unsafe void aipo(CStringArray* a, int nIndex, ATL.CStringA* newElement)
    {
        if (nIndex < 0)
        {
            AfxThrowInvalidArgException();
        }

        if (nIndex >= *(int*)((nint)a + 8))
        {
            aipn(a, nIndex + 1, -1);
        }

        ajgv((ATL.CStringA*)(*(int*)((nint)a + 4) + nIndex * 4), newElement);
    }

    /// <summary>
    /// Reads or writes nCount 12-byte config records as raw bytes. A null pointer is allowed only
    /// when nCount is 0.
    /// </summary>
    internal static unsafe void aipq(CArchive* ar, CLR_REPDOK.CfgData* pElements, int nCount)
    {
        uint a, b, c;
        CLR_REPDOK.CfgData* d;
        uint e;
        CLR_REPDOK.CfgData* f;
        int h;
        if (nCount != 0 && pElements == null)
        {
            h = 0;
        }
        else
        {
            h = 1;
        }

        int i = h;
        if (i == 0)
        {
            AfxThrowInvalidArgException();
        }

        if (aaks(ar) != 0)
        {
            b = (uint)nCount;
            f = pElements;
            while (b > 0u)
            {
                uint l;
                // Chunks are capped at 178956970 records, since 178956970 * 12 = 2147483640 is the
                // last multiple of 12 that fits in an int byte count.
                if (b < 178956970u)
                {
                    l = b;
                }
                else
                {
                    l = 178956970u;
                }

                e = l;
                ajjh(ar, (void*)f, e * 12u);
                b = b - e;
                f = (CLR_REPDOK.CfgData*)((nint)f + (int)(e * 12u));
            }
        }
        else
        {
            a = (uint)nCount;
            d = pElements;
            while (a > 0u)
            {
                uint m;
                if (a < 178956970u)
                {
                    m = a;
                }
                else
                {
                    m = 178956970u;
                }

                c = m;
                aakp(ar, (void*)d, c * 12u);
                a = a - c;
                d = (CLR_REPDOK.CfgData*)((nint)d + (int)(c * 12u));
            }
        }
    }

    internal static unsafe std.allocator_SWaluta* aipr(std.allocator_SWaluta* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Compressed_pair_SWaluta* aips(std._Compressed_pair_SWaluta* a, std._One_then_variadic_args_t __unnamed000, std.allocator_SWaluta* _Val1)
    {
        aipr(_Val1);
        aipb((std._Vector_val_SWaluta*)a);
        return a;
    }

    /// <summary>
    /// Runs each element's destructor with flag 0, so the range's storage stays allocated.
    /// </summary>
    internal static unsafe void aipt(ATL.CStringA* _First, ATL.CStringA* _Last, std.allocator_CStringA* _Al, std.dx __unnamed003)
    {
        while ((nint)_First != (nint)_Last)
        {
            aiqa(_Al, aipz(_First));
            _First = (ATL.CStringA*)((nint)_First + 4);
        }
    }

    internal static unsafe void aipu(CLR_REPDOK.SWaluta* _First, CLR_REPDOK.SWaluta* _Last, std.allocator_SWaluta* _Al, std.dx __unnamed003)
    {
        while ((nint)_First != (nint)_Last)
        {
            aiqb(_Al, aiom(_First));
            _First = (CLR_REPDOK.SWaluta*)((nint)_First + 16);
        }
    }

    internal static unsafe int aipw(CLR_REPDOK.SWaluta** _First, CLR_REPDOK.SWaluta** _Last)
    {
        int a;
        std.random_access_iterator_tag b;
        a = aiqd(_First, _Last, b);
        return a;
    }

    /// <summary>
    /// Byte count for _Count 16-byte elements. Above 268435455 the product would pass 32 bits
    /// (268435455 * 16 = 4294967280), so it saturates to uint.MaxValue and the allocation fails
    /// rather than coming back too small.
    /// </summary>
    internal static uint aipx(uint _Count)
    {
        uint a, b;
        a = _Count * 16u;
        if (268435455u < _Count)
        {
            a = uint.MaxValue;
        }

        b = a;
        return b;
    }

    internal static unsafe ATL.CStringA* aipz(ATL.CStringA* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void aiqa(std.allocator_CStringA* __unnamed000, ATL.CStringA* _Ptr)
    {
        aads(_Ptr, 0u);
    }

    internal static unsafe void aiqb(std.allocator_SWaluta* __unnamed000, CLR_REPDOK.SWaluta* _Ptr)
    {
        aiqk(_Ptr, 0u);
    }

    internal static unsafe CLR_REPDOK.SWaluta* aiqc(CLR_REPDOK.SWaluta* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe int aiqd(CLR_REPDOK.SWaluta** _First, CLR_REPDOK.SWaluta** _Last, std.random_access_iterator_tag __unnamed002)
    {
        return *(int*)_Last - *(int*)_First >> 4;
    }

    internal static unsafe CLR_REPDOK.SWaluta* aiqe(CLR_REPDOK.SWaluta* _Src, int __unnamed001)
    {
        return _Src;
    }

    internal static unsafe void aiqh(CLR_REPDOK.SWaluta** _It, CLR_REPDOK.SWaluta* _UIt)
    {
        *(int*)_It = (int)_UIt;
    }

    internal static unsafe void* aiqk(CLR_REPDOK.SWaluta* a, uint A_0)
    {
        aiho(a);
        if ((A_0 & 1u) != 0u)
        {
            delete((void*)a, 16u);
        }

        return (void*)a;
    }
}
