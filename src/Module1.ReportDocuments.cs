/*
 * Bridges native callers to managed document services, and supplies the container plumbing their
 * structures rely on. The entry points near the top read ClientFacade and parameter state, or open
 * a document view, and return 0 or 1. aijv and aimh instead catch exceptions into a CResult and
 * return ahol's value. The rest walks raw 32-bit layouts by byte offset. These are a growable
 * vector of 16-byte SWaluta records and one of CStringA slots, each held as first, last and end
 * pointers at offsets 0, 4 and 8; a CStringArray with data, count, capacity and grow-by at offsets
 * 4, 8, 12 and 16; and singly linked lists whose nodes hold the next pointer at offset 0 and the
 * payload at offset 8. Growth, clearing and serialization go through small accessors that return a
 * field's address, so that callers can read and overwrite it in place.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    internal static unsafe int aijv(sbyte* __unnamed000)
    {
        Symfonia.Common.Defs.CResult result = null;
        int return_value;
        System.Exception error = null;
        // The CResult is created before the aihv check but reaches ahol only on the nonzero path.
        // When aihv returns 0 the method returns 0 and the result is dropped.
        result = new Symfonia.Common.Defs.CResult("CLR_REPDOK::ShowDocumentDetails");
        if (aihv() == 0)
        {
            return_value = 0;
        }
        else
        {
            // Otherwise an exception is thrown and caught on the spot, so it ends up recorded in
            // result and reported through ahol.
            try
            {
                throw new System.Exception("Nieprawidłowy sposób użycia");
            }
            catch (System.Exception exception)
            {
                error = exception;
                result.Add(error);
            }

            return_value = ahol(result);
        }

        return return_value;
    }

    internal static int ailb()
    {
        int return_value;
        // Returns 1 only when the facade is initialized and reports automation busy. An
        // uninitialized facade reads as 0 without touching its other members.
        if (Sage.PL.CommonDocuments.Client.ClientFacade.IsInitialized)
        {
            return_value = Sage.PL.CommonDocuments.Client.ClientFacade.IsAutomationBusy ? 1 : 0;
        }
        else
        {
            return_value = 0;
        }

        return return_value;
    }

    internal static int ailc()
    {
        bool allowed;
        // The parameter is read only once initialization is confirmed. The bool is folded to 1 or
        // 0 at the return.
        if (!Sage.PL.CommonDocuments.Client.ClientFacade.IsInitialized)
        {
            allowed = false;
        }
        else
        {
            allowed = Sage.PL.Tools.ParametersService.GetBoolParameterValue(Sage.PL.DocumentsSystem.ParametersFuncionality.EDF_Allow_Sending_NotSigned);
        }

        return allowed ? 1 : 0;
    }

    internal static int aild()
    {
        int return_value;
        // Same pattern as ailb: 0 for an uninitialized facade, otherwise the presumed-agreement
        // flag as 1 or 0.
        if (Sage.PL.CommonDocuments.Client.ClientFacade.IsInitialized)
        {
            return_value = Sage.PL.CommonDocuments.Client.ClientFacade.IsInPresumedAgreementMode ? 1 : 0;
        }
        else
        {
            return_value = 0;
        }

        return return_value;
    }

    internal static unsafe int ailp(ATL.CStringA* strDocumentGuid, ATL.CStringA* strDocumentXml)
    {
        // Passes both CStringA pointers to ailq unchanged and returns its result as is.
        return ailq(strDocumentGuid, strDocumentXml);
    }

    internal static unsafe CLR_REPDOK.SagePLPerformanceMeter* aimb(CLR_REPDOK.SagePLPerformanceMeter* this_, sbyte* lpszOperation, sbyte* lpszAdditionalInfo)
    {
        // Both native strings are copied into managed strings before Push. aimb returns this_, and
        // each call is meant to be matched by aimc.
        CLR_REPDOK.PerfMeterDict.Push(new string(lpszOperation), new string(lpszAdditionalInfo));
        return this_;
    }

    internal static unsafe void aimc(CLR_REPDOK.SagePLPerformanceMeter* this_)
    {
        // Pop takes no operation name, so it must run after, and nested inside, the matching aimb
        // Push.
        CLR_REPDOK.PerfMeterDict.Pop();
    }

    internal static unsafe void aimd(CLR_REPDOK.RepeatAskScope* this_, sbyte* messageGuid)
    {
        // new Guid(string) throws FormatException for text that is not a GUID, and nothing here
        // catches it, so the native caller must pass a well-formed GUID string.
        System.Guid guid = new System.Guid(new string(messageGuid));
        CLR_REPDOK.RepeatAsk.Add(guid);
    }

    internal static unsafe void aimd(CLR_REPDOK.RepeatAskScope* this_, sbyte* messageGuid, sbyte* personalizedExtraQuestion)
    {
        System.Guid guid = new System.Guid(new string(messageGuid));
        // Same as the one-argument overload, but registers the extra question text together with
        // the GUID.
        CLR_REPDOK.RepeatAsk.Add(guid, new string(personalizedExtraQuestion));
    }

    internal static unsafe void aime(CLR_REPDOK.RepeatAskScope* this_)
    {
        // RemoveAll clears every entry in RepeatAsk, not only the GUIDs added through this scope.
        CLR_REPDOK.RepeatAsk.RemoveAll();
    }

    internal static unsafe void aimf(CLR_REPDOK.RdfDocumentInfo* this_)
    {
        *(int*)this_ = 0;
        *(int*)((nint)this_ + 4) = 0;
        *(int*)((nint)this_ + 8) = 1;
        *(int*)((nint)this_ + 12) = 1;
        // The ints at offsets 0 and 4 are set to 0 and those at 8 and 12 to 1. Then ainz calls
        // aipn with count 0 and grow-by -1 on the CStringArray at offset 16, leaving it empty with
        // its stored grow-by unchanged.
        ainz((CStringArray*)((nint)this_ + 16));
    }

    internal static unsafe int aimh(sbyte* strDocumentGuid)
    {
        Symfonia.Common.Defs.CResult result = null;
        Symfonia.Common.Defs.IIdentifier identifier;
        Sage.PL.Documents.IDocument document = null;
        identifier = null;
        int return_value;
        System.Exception error = null;
        result = new Symfonia.Common.Defs.CResult("CLR_REPDOK::ShowDocumentLink");
        // When aihv returns 0, no lookup happens and 0 is returned without consulting result.
        if (aihv() == 0)
        {
            return_value = 0;
        }
        else
        {
            // Exceptions, including one from a malformed GUID string, are recorded in result
            // instead of propagating to native code.
            try
            {
                document = null;
                identifier = new Symfonia.Common.Defs.CIdentifier(new string(strDocumentGuid));
                // The link is shown only if the lookup succeeds, yields a non-null document and
                // the document's type passes the authorization test. If any of these fails,
                // nothing is added to result.
                if (Sage.PL.Documents.Services.FDocuments.GetDocument(identifier, ref document).Success && null != document && Sage.PL.DocumentsSystem.Services.DocumentsSystemManager.TestDocumentTypeAuthorization(document.TypeId.GuidId).Success)
                {
                    System.Guid guid = identifier.GuidId;
                    // Check records the outcome of ShowDocumentLink in result, which ahol then
                    // turns into the return value.
                    result.Check(Sage.PL.CommonDocuments.Client.ClientFacade.ShowDocumentLink(guid));
                }
            }
            catch (System.Exception exception)
            {
                error = exception;
                result.Add(error);
            }

            return_value = ahol(result);
        }

        return return_value;
    }

    internal static unsafe ATL.CStringA* aimi(std.vector_CStringA* this_, uint _Pos)
    {
        // The element address is first + _Pos * 4, because each CStringA slot is one 32-bit word.
        // Example: first 0x1000 and _Pos 2 give 0x1008. No range check is made, so _Pos must stay
        // below the count from aimj.
        return (ATL.CStringA*)(*(int*)albu((std._Vector_alloc_CStringA*)this_) + (int)(_Pos * 4u));
    }

    internal static unsafe uint aimj(std.vector_CStringA* this_)
    {
        // Count is (last - first) >> 2, with aims reading offset 4 and aimt offset 0. Example:
        // first 0x1000 and last 0x100C give 3 strings.
        return (uint)(*(int*)aims((std._Vector_alloc_CStringA*)this_) - *(int*)aimt((std._Vector_alloc_CStringA*)this_) >> 2);
    }

    internal static unsafe void aimk(std.vector_CStringA* this_)
    {
        // aimy destroys the strings, frees the buffer and zeroes all three pointers.
        aimy(this_);
    }

    internal static unsafe CLR_REPDOK.SWaluta* aiml(std.vector_SWaluta* this_, uint _Pos)
    {
        // Same as aimi with a 16-byte stride, so _Pos 3 lies at first + 48.
        return (CLR_REPDOK.SWaluta*)(*(int*)albw((std._Vector_alloc_SWaluta*)this_) + (int)(_Pos * 16u));
    }

    internal static unsafe uint aimm(std.vector_SWaluta* this_)
    {
        // Record count is (last - first) >> 4. Example: first 0x2000 and last 0x2030 give 3.
        return (uint)(*(int*)aimu((std._Vector_alloc_SWaluta*)this_) - *(int*)aimv((std._Vector_alloc_SWaluta*)this_) >> 4);
    }

    internal static unsafe void aimn(std.vector_SWaluta* this_, CLR_REPDOK.SWaluta* _Val)
    {
        aimo(this_, _Val);
    }

    internal static unsafe void aimo(std.vector_SWaluta* this_, CLR_REPDOK.SWaluta* _Val)
    {
        // ainb is true while last differs from end, that is while a free slot exists; the copy is
        // then built in place at last. Otherwise the work goes to aioo with last as the position.
        if (ainb(this_))
        {
            aimp(this_, aiol(_Val));
        }
        else
        {
            CLR_REPDOK.SWaluta* inserted = aioo(this_, (CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)this_), aiol(_Val));
        }
    }

    internal static unsafe void aimp(std.vector_SWaluta* this_, CLR_REPDOK.SWaluta* _Val)
    {
        // aion copy-constructs the record in the unused slot at last. Only afterwards is last
        // moved forward by 16 bytes, so the record is counted once it exists.
        aion(aimw((std._Vector_alloc_SWaluta*)this_), aiom((CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)this_)), aiol(_Val));
        aimz(this_, (CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)this_), (CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)this_));
        CLR_REPDOK.SWaluta** last = albv((std._Vector_alloc_SWaluta*)this_);
        *(int*)last = *(int*)last + 16;
    }

    internal static unsafe void aimq(std.vector_SWaluta* this_)
    {
        // aina destroys every record and frees the buffer.
        aina(this_);
    }

    internal static unsafe std.vector_SWaluta* aimr(std.vector_SWaluta* this_)
    {
        // aimx zeroes first, last and end through aios and aipb, giving an empty vector with no
        // buffer.
        aimx((std._Vector_alloc_SWaluta*)this_);
        return this_;
    }

    internal static unsafe ATL.CStringA** aims(std._Vector_alloc_CStringA* this_)
    {
        // Gives the address of last (offset 4); aimt gives first (offset 0). aine and albz both
        // end in plain casts of the same address, so albu, albt and aind address the same three
        // fields.
        return (ATL.CStringA**)((nint)aine(this_) + 4);
    }

    internal static unsafe ATL.CStringA** aimt(std._Vector_alloc_CStringA* this_)
    {
        return (ATL.CStringA**)aine(this_);
    }

    internal static unsafe ATL.CStringA** albu(std._Vector_alloc_CStringA* this_)
    {
        return (ATL.CStringA**)albz(this_);
    }

    internal static unsafe CLR_REPDOK.SWaluta** aimu(std._Vector_alloc_SWaluta* this_)
    {
        // For SWaluta vectors, aimv and albw address first (offset 0), aimu and albv last (offset
        // 4), and aini and alcb end (offset 8). ainj and alcc both resolve to the vector's own
        // address.
        return (CLR_REPDOK.SWaluta**)((nint)ainj(this_) + 4);
    }

    internal static unsafe CLR_REPDOK.SWaluta** albv(std._Vector_alloc_SWaluta* this_)
    {
        return (CLR_REPDOK.SWaluta**)((nint)alcc(this_) + 4);
    }

    internal static unsafe CLR_REPDOK.SWaluta** aimv(std._Vector_alloc_SWaluta* this_)
    {
        return (CLR_REPDOK.SWaluta**)ainj(this_);
    }

    internal static unsafe CLR_REPDOK.SWaluta** albw(std._Vector_alloc_SWaluta* this_)
    {
        return (CLR_REPDOK.SWaluta**)alcc(this_);
    }

    internal static unsafe std.allocator_SWaluta* aimw(std._Vector_alloc_SWaluta* this_)
    {
        // ainh is a plain cast, so the allocator is read at the vector's own address, the same
        // place as the pointer block.
        return ainh((std._Compressed_pair_SWaluta*)this_);
    }

    internal static unsafe std._Vector_alloc_SWaluta* aimx(std._Vector_alloc_SWaluta* this_)
    {
        std._Zero_then_variadic_args_t tag;
        // tag carries no data; aios only zeroes the three pointers.
        aios((std._Compressed_pair_SWaluta*)this_, tag);
        return this_;
    }

    internal static unsafe void aimy(std.vector_CStringA* this_)
    {
        // aing runs zqw on the container base before anything is freed.
        aing((std._Vector_alloc_CStringA*)this_);
        // A null first pointer means no buffer exists, so there is nothing to destroy or free.
        if (*(int*)albu((std._Vector_alloc_CStringA*)this_) != 0)
        {
            // Destroys each string in [first, last), then frees the whole buffer. ainn supplies
            // the free count as (end - first) / 4, the capacity rather than the size: 2 strings in
            // room for 5 free 20 bytes.
            ainm(this_, (ATL.CStringA*)*(int*)albu((std._Vector_alloc_CStringA*)this_), (ATL.CStringA*)*(int*)albt((std._Vector_alloc_CStringA*)this_));
            aino(ainf((std._Vector_alloc_CStringA*)this_), (ATL.CStringA*)*(int*)albu((std._Vector_alloc_CStringA*)this_), ainn(this_));
            *(int*)albu((std._Vector_alloc_CStringA*)this_) = 0;
            *(int*)albt((std._Vector_alloc_CStringA*)this_) = 0;
            *(int*)aind((std._Vector_alloc_CStringA*)this_) = 0;
        }
    }

    internal static unsafe void aimz(std.vector_SWaluta* this_, CLR_REPDOK.SWaluta* _First, CLR_REPDOK.SWaluta* _Last)
    {
    }

    internal static unsafe void aina(std.vector_SWaluta* this_)
    {
        ainl((std._Vector_alloc_SWaluta*)this_);
        // A null first pointer means there is no buffer, and the pointers are left as they are.
        if (*(int*)albw((std._Vector_alloc_SWaluta*)this_) != 0)
        {
            // Destroys the records in [first, last), then frees by capacity from ainq, so 2
            // records in room for 4 free 64 bytes.
            ainp(this_, (CLR_REPDOK.SWaluta*)*(int*)albw((std._Vector_alloc_SWaluta*)this_), (CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)this_));
            ainr(aimw((std._Vector_alloc_SWaluta*)this_), (CLR_REPDOK.SWaluta*)*(int*)albw((std._Vector_alloc_SWaluta*)this_), ainq(this_));
            *(int*)albw((std._Vector_alloc_SWaluta*)this_) = 0;
            *(int*)albv((std._Vector_alloc_SWaluta*)this_) = 0;
            *(int*)alcb((std._Vector_alloc_SWaluta*)this_) = 0;
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ainb(std.vector_SWaluta* this_)
    {
        int return_value;
        // Compares end (offset 8) with last (offset 4); a difference means at least one free slot.
        if (*(int*)aini((std._Vector_alloc_SWaluta*)this_) != *(int*)aimu((std._Vector_alloc_SWaluta*)this_))
        {
            return_value = 1;
        }
        else
        {
            return_value = 0;
        }

        return return_value != 0;
    }

    internal static unsafe void ainc(std.vector_SWaluta* this_, std.vector_SWaluta* _Right, std.dd tag)
    {
        // aink handles the container bases first. The three pointers are then taken from _Right
        // and _Right's are zeroed. That leaves _Right empty, so only this_ will destroy and free
        // the buffer.
        aink((std._Vector_alloc_SWaluta*)this_, (std._Vector_alloc_SWaluta*)_Right);
        *(int*)albw((std._Vector_alloc_SWaluta*)this_) = *(int*)albw((std._Vector_alloc_SWaluta*)_Right);
        *(int*)albv((std._Vector_alloc_SWaluta*)this_) = *(int*)albv((std._Vector_alloc_SWaluta*)_Right);
        *(int*)alcb((std._Vector_alloc_SWaluta*)this_) = *(int*)alcb((std._Vector_alloc_SWaluta*)_Right);
        *(int*)albw((std._Vector_alloc_SWaluta*)_Right) = 0;
        *(int*)albv((std._Vector_alloc_SWaluta*)_Right) = 0;
        *(int*)alcb((std._Vector_alloc_SWaluta*)_Right) = 0;
    }

    internal static unsafe ATL.CStringA** aind(std._Vector_alloc_CStringA* this_)
    {
        return (ATL.CStringA**)((nint)albz(this_) + 8);
    }

    internal static unsafe ATL.CStringA** albt(std._Vector_alloc_CStringA* this_)
    {
        return (ATL.CStringA**)((nint)albz(this_) + 4);
    }

    internal static unsafe std._Vector_val_CStringA* aine(std._Vector_alloc_CStringA* this_)
    {
        return ains((std._Compressed_pair_CStringA*)this_);
    }

    internal static unsafe std._Vector_val_CStringA* albz(std._Vector_alloc_CStringA* this_)
    {
        return alcd((std._Compressed_pair_CStringA*)this_);
    }

    internal static unsafe std.allocator_CStringA* ainf(std._Vector_alloc_CStringA* this_)
    {
        return aint((std._Compressed_pair_CStringA*)this_);
    }

    internal static unsafe void aing(std._Vector_alloc_CStringA* this_)
    {
        // zqw is applied to the container base at the vector's address.
        zqw((std._Container_base0*)albz(this_));
    }

    internal static unsafe std.allocator_SWaluta* ainh(std._Compressed_pair_SWaluta* this_)
    {
        return (std.allocator_SWaluta*)this_;
    }

    internal static unsafe CLR_REPDOK.SWaluta** aini(std._Vector_alloc_SWaluta* this_)
    {
        return (CLR_REPDOK.SWaluta**)((nint)ainj(this_) + 8);
    }

    internal static unsafe CLR_REPDOK.SWaluta** alcb(std._Vector_alloc_SWaluta* this_)
    {
        return (CLR_REPDOK.SWaluta**)((nint)alcc(this_) + 8);
    }

    internal static unsafe std._Vector_val_SWaluta* ainj(std._Vector_alloc_SWaluta* this_)
    {
        return ainu((std._Compressed_pair_SWaluta*)this_);
    }

    internal static unsafe std._Vector_val_SWaluta* alcc(std._Vector_alloc_SWaluta* this_)
    {
        return alce((std._Compressed_pair_SWaluta*)this_);
    }

    internal static unsafe void aink(std._Vector_alloc_SWaluta* this_, std._Vector_alloc_SWaluta* _Right)
    {
        aiqv((std._Container_base0*)alcc(this_), (std._Container_base0*)alcc(_Right));
    }

    internal static unsafe void ainl(std._Vector_alloc_SWaluta* this_)
    {
        zqw((std._Container_base0*)alcc(this_));
    }

    internal static unsafe void ainm(std.vector_CStringA* this_, ATL.CStringA* _First, ATL.CStringA* _Last)
    {
        aiot(_First, _Last, ainf((std._Vector_alloc_CStringA*)this_));
    }

    internal static unsafe uint ainn(std.vector_CStringA* this_)
    {
        // Capacity in strings is (end - first) >> 2, with end at offset 8 read through alby.
        return (uint)(*(int*)alby((std._Vector_alloc_CStringA*)this_) - *(int*)aimt((std._Vector_alloc_CStringA*)this_) >> 2);
    }

    internal static unsafe void aino(std.allocator_CStringA* this_, ATL.CStringA* _Ptr, uint _Count)
    {
        // Byte count is _Count * 4, so 5 slots give 20 bytes.
        zok((void*)_Ptr, _Count * 4u);
    }

    internal static unsafe void ainp(std.vector_SWaluta* this_, CLR_REPDOK.SWaluta* _First, CLR_REPDOK.SWaluta* _Last)
    {
        aiou(_First, _Last, aimw((std._Vector_alloc_SWaluta*)this_));
    }

    internal static unsafe uint ainq(std.vector_SWaluta* this_)
    {
        // Capacity in records is (end - first) >> 4. It is the count ainr frees and the value aipe
        // grows from.
        return (uint)(*(int*)aini((std._Vector_alloc_SWaluta*)this_) - *(int*)aimv((std._Vector_alloc_SWaluta*)this_) >> 4);
    }

    internal static unsafe void ainr(std.allocator_SWaluta* this_, CLR_REPDOK.SWaluta* _Ptr, uint _Count)
    {
        // Byte count is _Count * 16, so 4 records give 64 bytes.
        zok((void*)_Ptr, _Count * 16u);
    }

    internal static unsafe std._Vector_val_CStringA* ains(std._Compressed_pair_CStringA* this_)
    {
        return (std._Vector_val_CStringA*)this_;
    }

    internal static unsafe std._Vector_val_CStringA* alcd(std._Compressed_pair_CStringA* this_)
    {
        return (std._Vector_val_CStringA*)this_;
    }

    internal static unsafe std.allocator_CStringA* aint(std._Compressed_pair_CStringA* this_)
    {
        return (std.allocator_CStringA*)this_;
    }

    internal static unsafe ATL.CStringA** alby(std._Vector_alloc_CStringA* this_)
    {
        return (ATL.CStringA**)((nint)aine(this_) + 8);
    }

    internal static unsafe std._Vector_val_SWaluta* ainu(std._Compressed_pair_SWaluta* this_)
    {
        return (std._Vector_val_SWaluta*)this_;
    }

    internal static unsafe std._Vector_val_SWaluta* alce(std._Compressed_pair_SWaluta* this_)
    {
        return (std._Vector_val_SWaluta*)this_;
    }

    internal static unsafe void ainw(CDocTypeDataList* this_)
    {
        // Starts from the head node stored at offset 4. Each node's first word is the next node,
        // and its DocTypeData payload starts at node + 8.
        CDocTypeDataList.CNode* node = (CDocTypeDataList.CNode*)*(int*)((nint)this_ + 4);
        while (node != null)
        {
            aiow((CLR_REPDOK.DocTypeData*)((nint)node + 8), 0u);
            node = (CDocTypeDataList.CNode*)*(int*)node;
        }

        *(int*)((nint)this_ + 12) = 0;
        *(int*)((nint)this_ + 16) = 0;
        *(int*)((nint)this_ + 8) = 0;
        *(int*)((nint)this_ + 4) = 0;
        // The header fields at 12, 16, 8 and 4 are zeroed, then the value at offset 20 is handed
        // to ajjm and cleared, leaving the list empty.
        ajjm(*(int*)((nint)this_ + 20));
        *(int*)((nint)this_ + 20) = 0;
    }

    internal static unsafe int ainy(CStringArray* this_)
    {
        // Element count, kept at offset 8.
        return *(int*)((nint)this_ + 8);
    }

    internal static unsafe void ainz(CStringArray* this_)
    {
        // Count 0 destroys every string and frees the buffer; grow-by -1 keeps the stored grow-by.
        aipn(this_, 0, -1);
    }

    internal static unsafe ATL.CStringA* aioa(CStringArray* this_, int nIndex)
    {
        ATL.CStringA* element = default;
        // Valid indexes run from 0 to count - 1. With 3 strings, index 3 or -1 throws through
        // AfxThrowInvalidArgException. The pointer addresses a slot in the current buffer, so a
        // later regrow leaves it pointing into freed memory.
        if (nIndex >= 0 && nIndex < *(int*)((nint)this_ + 8))
        {
            element = (ATL.CStringA*)(*(int*)((nint)this_ + 4) + nIndex * 4);
        }
        else
        {
            AfxThrowInvalidArgException();
        }

        return element;
    }

    internal static unsafe int aiob(CStringArray* this_, ATL.CStringA* newElement)
    {
        // The current count is the appended slot's index. aipo grows the array to count + 1 and
        // assigns there, so with 4 strings the new one lands at 4 and 4 is returned.
        int index = *(int*)((nint)this_ + 8);
        aipo(this_, index, newElement);
        return index;
    }

    internal static unsafe void aiod(CStringArray* this_, CArchive* ar)
    {
        // zzs handles the base-object part of the archive first.
        zzs((CObject*)this_, ar);
        // When aaks is nonzero the count is written. Otherwise the count is read and the array is
        // resized to it before the element data moves, so the buffer can receive it.
        if (aaks(ar) != 0)
        {
            ajjl(ar, (uint)(*(int*)((nint)this_ + 8)));
        }
        else
        {
            uint count = ajjk(ar);
            aipn(this_, (int)count, -1);
        }

        // ajjj then moves the strings in whichever direction ar is set to, using the count just
        // written or restored.
        ajjj(ar, (ATL.CStringA*)*(int*)((nint)this_ + 4), *(int*)((nint)this_ + 8));
    }

    internal static unsafe void aiog(CCfgDataList* this_)
    {
        // Same walk as ainw: the head is at offset 4, the next pointer at node + 0 and the CfgData
        // payload at node + 8.
        CCfgDataList.CNode* node = (CCfgDataList.CNode*)*(int*)((nint)this_ + 4);
        while (node != null)
        {
            // Flags 0 destroys the CfgData contents in place without freeing the 12-byte record.
            aipa((CLR_REPDOK.CfgData*)((nint)node + 8), 0u);
            node = (CCfgDataList.CNode*)*(int*)node;
        }

        *(int*)((nint)this_ + 12) = 0;
        *(int*)((nint)this_ + 16) = 0;
        *(int*)((nint)this_ + 8) = 0;
        *(int*)((nint)this_ + 4) = 0;
        // As in ainw, the header fields are zeroed, then the value at offset 20 is passed to ajjm
        // and cleared.
        ajjm(*(int*)((nint)this_ + 20));
        *(int*)((nint)this_ + 20) = 0;
    }

    internal static unsafe __POSITION* aioh(CCfgDataList* this_)
    {
        // The head node pointer serves as the position; it is null when the list has no nodes.
        return (__POSITION*)*(int*)((nint)this_ + 4);
    }

    internal static unsafe CLR_REPDOK.CfgData* aioi(CCfgDataList* this_, __POSITION** rPosition)
    {
        // The position must be non-null. It is advanced to the node's next pointer, which becomes
        // null after the last node, and the payload at node + 8 is returned.
        CCfgDataList.CNode* node = (CCfgDataList.CNode*)*(int*)rPosition;
        *(int*)rPosition = *(int*)node;
        return (CLR_REPDOK.CfgData*)((nint)node + 8);
    }

    internal static unsafe CLR_REPDOK.SWaluta* aiol(CLR_REPDOK.SWaluta* _Arg)
    {
        // Returns its argument unchanged; the call sites pass values through it.
        return _Arg;
    }

    internal static unsafe CLR_REPDOK.SWaluta* aiom(CLR_REPDOK.SWaluta* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void aion(std.allocator_SWaluta* _Al, CLR_REPDOK.SWaluta* _Ptr, CLR_REPDOK.SWaluta* _Val)
    {
        // Placement new with a pointer yields that address, and aihn copy-constructs _Val into it.
        aihn((CLR_REPDOK.SWaluta*)@new(16u, (void*)_Ptr), aiol(_Val));
    }

    internal static unsafe std.allocator_SWaluta* aiop(std.allocator_SWaluta* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Vector_alloc_SWaluta* aioq(std._Vector_alloc_SWaluta* this_, std.allocator_SWaluta* _Al)
    {
        std._One_then_variadic_args_t tag;
        // Only zeroes the pointer block; _Al passes through aipr but is not stored.
        aips((std._Compressed_pair_SWaluta*)this_, tag, aipr(_Al));
        return this_;
    }

    internal static unsafe std.vector_SWaluta* aior(std.vector_SWaluta* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Compressed_pair_SWaluta* aios(std._Compressed_pair_SWaluta* this_, std._Zero_then_variadic_args_t tag)
    {
        aipj((std.allocator_SWaluta*)this_);
        aipb((std._Vector_val_SWaluta*)this_);
        return this_;
    }

    internal static unsafe CLR_REPDOK.DocTypeData* aiov(CLR_REPDOK.DocTypeData* this_, CLR_REPDOK.DocTypeData* other)
    {
        // Assigns both CStringA fields (offsets 0 and 4) from other and returns this_.
        ajgv((ATL.CStringA*)this_, (ATL.CStringA*)other);
        ajgv((ATL.CStringA*)((nint)this_ + 4), (ATL.CStringA*)((nint)other + 4));
        return this_;
    }

    /// <summary>
    /// Destructor helper: bit 0 of flags also releases the 8-byte record. List clearing passes 0
    /// because nodes do not own separate blocks.
    /// </summary>
    internal static unsafe void* aiow(CLR_REPDOK.DocTypeData* this_, uint flags)
    {
        aihz(this_);
        if ((flags & 1u) != 0u)
        {
            delete((void*)this_, 8u);
        }

        return (void*)this_;
    }

    internal static unsafe CLR_REPDOK.CfgData* aioz(CLR_REPDOK.CfgData* this_, CLR_REPDOK.CfgData* other)
    {
        *(int*)this_ = *(int*)other;
        // The int at offset 0 is copied directly; the two CStringA fields at offsets 4 and 8 are
        // assigned through ajgv.
        ajgv((ATL.CStringA*)((nint)this_ + 4), (ATL.CStringA*)((nint)other + 4));
        ajgv((ATL.CStringA*)((nint)this_ + 8), (ATL.CStringA*)((nint)other + 8));
        return this_;
    }

    internal static unsafe void* aipa(CLR_REPDOK.CfgData* this_, uint flags)
    {
        // aiju destroys the contents. Bit 0 of flags also frees the 12-byte record.
        aiju(this_);
        if ((flags & 1u) != 0u)
        {
            delete((void*)this_, 12u);
        }

        return (void*)this_;
    }

    /// <summary>
    /// Zeroes first, last and end, which is the state the clearing routines test for as having no
    /// buffer.
    /// </summary>
    internal static unsafe std._Vector_val_SWaluta* aipb(std._Vector_val_SWaluta* this_)
    {
        *(int*)this_ = 0;
        *(int*)((nint)this_ + 4) = 0;
        *(int*)((nint)this_ + 8) = 0;
        return this_;
    }

    internal static unsafe void aipd(std.vector_SWaluta* this_, CLR_REPDOK.SWaluta* _Newvec, uint _Newsize, uint _Newcapacity)
    {
        // Any current buffer has its records destroyed and is freed by capacity before the new one
        // is installed.
        ainl((std._Vector_alloc_SWaluta*)this_);
        // Afterwards first becomes _Newvec, last _Newvec + _Newsize * 16 and end _Newvec +
        // _Newcapacity * 16. For _Newvec 0x3000, size 2 and capacity 3, that gives last 0x3020 and
        // end 0x3030.
        if (*(int*)albw((std._Vector_alloc_SWaluta*)this_) != 0)
        {
            ainp(this_, (CLR_REPDOK.SWaluta*)*(int*)albw((std._Vector_alloc_SWaluta*)this_), (CLR_REPDOK.SWaluta*)*(int*)albv((std._Vector_alloc_SWaluta*)this_));
            ainr(aimw((std._Vector_alloc_SWaluta*)this_), (CLR_REPDOK.SWaluta*)*(int*)albw((std._Vector_alloc_SWaluta*)this_), ainq(this_));
        }

        *(int*)albw((std._Vector_alloc_SWaluta*)this_) = (int)_Newvec;
        *(int*)albv((std._Vector_alloc_SWaluta*)this_) = (int)((nint)_Newvec + (int)_Newsize * 16);
        *(int*)alcb((std._Vector_alloc_SWaluta*)this_) = (int)((nint)_Newvec + (int)_Newcapacity * 16);
    }

    internal static unsafe uint aipe(std.vector_SWaluta* this_, uint _Newsize)
    {
        uint newCapacity;
        // oldCapacity comes from ainq, so growth is measured from capacity, not size.
        uint oldCapacity = ainq(this_);
        // Compared against max minus oldCapacity/2 so that oldCapacity + oldCapacity/2 can never
        // overflow. Near the limit, exactly _Newsize is used.
        if (oldCapacity > aiph(this_) - oldCapacity / 2u)
        {
            newCapacity = _Newsize;
        }
        else
        {
            // Normal growth is by half. Capacity 10 grows to 15, which is kept for _Newsize 11 but
            // replaced by 20 for _Newsize 20. Capacity 0 gives 0, so the requested size wins.
            uint grown = oldCapacity + oldCapacity / 2u;
            if (grown < _Newsize)
            {
                newCapacity = _Newsize;
            }
            else
            {
                newCapacity = grown;
            }
        }

        return newCapacity;
    }

    internal static unsafe CLR_REPDOK.SWaluta* aipg(std.vector_SWaluta* this_, CLR_REPDOK.SWaluta* _First, CLR_REPDOK.SWaluta* _Last, CLR_REPDOK.SWaluta* _Dest)
    {
        // Hands the copy of [_First, _Last) into _Dest to aipv with this vector's allocator and
        // returns aipv's result.
        return aipv(_First, _Last, _Dest, aimw((std._Vector_alloc_SWaluta*)this_));
    }

    internal static unsafe CLR_REPDOK.SWaluta* aipi(std.allocator_SWaluta* this_, uint _Count)
    {
        // aipx turns the count into bytes, clamped to uint.MaxValue for oversized counts, and zoj
        // allocates that many.
        return (CLR_REPDOK.SWaluta*)zoj(aipx(_Count));
    }

    internal static unsafe std.allocator_SWaluta* aipj(std.allocator_SWaluta* this_)
    {
        return this_;
    }

    internal static unsafe uint aipk(std.allocator_SWaluta* _Al)
    {
        // Fixed maximum record count, the same limit aipx checks before multiplying by 16.
        return 268435455u;
    }

    internal static unsafe std.allocator_SWaluta* albx(std._Vector_alloc_SWaluta* this_)
    {
        return alca((std._Compressed_pair_SWaluta*)this_);
    }

    internal static unsafe void aipl(std.vector_SWaluta* this_, CLR_REPDOK.SWaluta* _First, CLR_REPDOK.SWaluta* _Last, CLR_REPDOK.SWaluta* _Dest, std.dx tag)
    {
        // Forwards to aipy with this vector's allocator; tag only selects the overload.
        aipy(_First, _Last, _Dest, aimw((std._Vector_alloc_SWaluta*)this_));
    }

    internal static unsafe std.allocator_SWaluta* alca(std._Compressed_pair_SWaluta* this_)
    {
        return (std.allocator_SWaluta*)this_;
    }

    internal static unsafe void aipn(CStringArray* this_, int nNewSize, int nGrowBy)
    {
        // A negative size throws.
        if (nNewSize < 0)
        {
            AfxThrowInvalidArgException();
        }

        // Only a nonnegative nGrowBy is stored; -1 keeps the current grow-by.
        if (nGrowBy >= 0)
        {
            *(int*)((nint)this_ + 16) = nGrowBy;
        }

        int newCapacity, c;
        ATL.CStringA* newData;
        int e, f, h;
        // Count 0: every string up to the count is destroyed with flags 0, the buffer is freed,
        // and the data pointer, count and capacity are zeroed.
        if (nNewSize == 0)
        {
            if (*(int*)((nint)this_ + 4) != 0)
            {
                int i = 0;
                while (i < *(int*)((nint)this_ + 8))
                {
                    aads((ATL.CStringA*)(*(int*)((nint)this_ + 4) + i * 4), 0u);
                    i = i + 1;
                }

                ajgs((void*)*(int*)((nint)this_ + 4));
                *(int*)((nint)this_ + 4) = 0;
            }

            *(int*)((nint)this_ + 12) = 0;
            *(int*)((nint)this_ + 8) = 0;
        }
        else
        {
            uint capacity;
            int autoGrowBy;
            // No buffer yet, so capacity is the larger of nNewSize and the stored grow-by. For
            // example, count 3 with grow-by 10 allocates 10 slots, 40 bytes.
            if (*(int*)((nint)this_ + 4) == 0)
            {
                int initialCapacity;
                if (nNewSize > *(int*)((nint)this_ + 16))
                {
                    initialCapacity = nNewSize;
                }
                else
                {
                    initialCapacity = *(int*)((nint)this_ + 16);
                }

                capacity = (uint)initialCapacity;
                byte* buffer = (byte*)ajkh(capacity * 4u);
                *(int*)((nint)this_ + 4) = (int)buffer;
                // The whole buffer is zeroed, but only the first nNewSize slots are constructed as
                // empty strings; later slots stay zero.
                memset((void*)*(int*)((nint)this_ + 4), 0, capacity * 4u);
                h = 0;
                while (h < nNewSize)
                {
                    ajgy((ATL.CStringA*)@new(4u, (void*)(*(int*)((nint)this_ + 4) + h * 4)));
                    h = h + 1;
                }

                *(int*)((nint)this_ + 8) = nNewSize;
                *(int*)((nint)this_ + 12) = (int)capacity;
            }
            else if (nNewSize <= *(int*)((nint)this_ + 12))
            {
                // Within capacity, growing zeroes and constructs only the slots between the old
                // count and nNewSize.
                if (nNewSize > *(int*)((nint)this_ + 8))
                {
                    memset((void*)(*(int*)((nint)this_ + 4) + *(int*)((nint)this_ + 8) * 4), 0, (uint)((nNewSize - *(int*)((nint)this_ + 8)) * 4));
                    f = 0;
                    while (f < nNewSize - *(int*)((nint)this_ + 8))
                    {
                        ajgy((ATL.CStringA*)@new(4u, (void*)(*(int*)((nint)this_ + 4) + *(int*)((nint)this_ + 8) * 4 + f * 4)));
                        f = f + 1;
                    }
                }
                else if (*(int*)((nint)this_ + 8) > nNewSize)
                {
                    // Shrinking destroys the strings from nNewSize up to the old count but keeps
                    // the buffer and capacity.
                    e = 0;
                    while (e < *(int*)((nint)this_ + 8) - nNewSize)
                    {
                        aads((ATL.CStringA*)(*(int*)((nint)this_ + 4) + nNewSize * 4 + e * 4), 0u);
                        e = e + 1;
                    }
                }

                *(int*)((nint)this_ + 8) = nNewSize;
            }
            else
            {
                // Beyond capacity, a stored grow-by of 0 switches to automatic growth of count /
                // 8, held between 4 and 1024. Count 16 gives 2, raised to 4; count 100 gives 12;
                // count 20000 gives 2500, cut to 1024.
                nGrowBy = *(int*)((nint)this_ + 16);
                if (nGrowBy == 0)
                {
                    nGrowBy = *(int*)((nint)this_ + 8) / 8;
                    if (nGrowBy < 4)
                    {
                        autoGrowBy = 4;
                    }
                    else
                    {
                        int clamped;
                        if (nGrowBy > 1024)
                        {
                            clamped = 1024;
                        }
                        else
                        {
                            clamped = nGrowBy;
                        }

                        autoGrowBy = clamped;
                    }

                    nGrowBy = autoGrowBy;
                }

                // New capacity is the larger of nNewSize and capacity + nGrowBy. Capacity 8 with
                // grow-by 4 gives 12 for nNewSize 9 but 30 for nNewSize 30.
                if (nNewSize < *(int*)((nint)this_ + 12) + nGrowBy)
                {
                    newCapacity = *(int*)((nint)this_ + 12) + nGrowBy;
                }
                else
                {
                    newCapacity = nNewSize;
                }

                // A computed capacity below the current one throws instead of allocating.
                if (newCapacity < *(int*)((nint)this_ + 12))
                {
                    AfxThrowInvalidArgException();
                }

                newData = (ATL.CStringA*)ajkh((uint)(newCapacity * 4));
                // Existing strings move by copying their raw 4-byte slots into the new buffer.
                // That is why the old buffer is later freed with ajgs without destroying any
                // string; they now live in the new buffer.
                aejm((void*)newData, (uint)(newCapacity * 4), (void*)*(int*)((nint)this_ + 4), (uint)(*(int*)((nint)this_ + 8) * 4));
                // Only the slots from the old count up to nNewSize are zeroed and constructed;
                // slots from there to the new capacity stay as ajkh returned them.
                memset((void*)((nint)newData + *(int*)((nint)this_ + 8) * 4), 0, (uint)((nNewSize - *(int*)((nint)this_ + 8)) * 4));
                c = 0;
                while (c < nNewSize - *(int*)((nint)this_ + 8))
                {
                    ajgy((ATL.CStringA*)@new(4u, (void*)((nint)newData + *(int*)((nint)this_ + 8) * 4 + c * 4)));
                    c = c + 1;
                }

                ajgs((void*)*(int*)((nint)this_ + 4));
                *(int*)((nint)this_ + 4) = (int)newData;
                *(int*)((nint)this_ + 8) = nNewSize;
                *(int*)((nint)this_ + 12) = newCapacity;
            }
        }
    }

    internal static unsafe void aipo(CStringArray* this_, int nIndex, ATL.CStringA* newElement)
    {
        if (nIndex < 0)
        {
            AfxThrowInvalidArgException();
        }

        // Writing past the end grows the array to nIndex + 1, filling the gap with empty strings.
        // With 2 strings, nIndex 5 makes the count 6, with slots 2 to 4 empty.
        if (nIndex >= *(int*)((nint)this_ + 8))
        {
            aipn(this_, nIndex + 1, -1);
        }

        // ajgv assigns newElement into a slot that by now exists.
        ajgv((ATL.CStringA*)(*(int*)((nint)this_ + 4) + nIndex * 4), newElement);
    }

    internal static unsafe void aipq(CArchive* ar, CLR_REPDOK.CfgData* pElements, int nCount)
    {
        uint leftToRead, leftToWrite, readChunk;
        CLR_REPDOK.CfgData* readInto;
        uint writeChunk;
        CLR_REPDOK.CfgData* writeFrom;
        int valid;
        // A null pointer is accepted only together with a count of 0; anything else throws.
        if (nCount != 0 && pElements == null)
        {
            valid = 0;
        }
        else
        {
            valid = 1;
        }

        if (valid == 0)
        {
            AfxThrowInvalidArgException();
        }

        // When aaks is nonzero, the records are written from pElements, otherwise read into it, in
        // both cases as raw 12-byte blocks.
        if (aaks(ar) != 0)
        {
            leftToWrite = (uint)nCount;
            writeFrom = pElements;
            while (leftToWrite > 0u)
            {
                uint nextWrite;
                // Each pass handles at most 178956970 records, so one call moves at most 178956970
                // * 12 = 2147483640 bytes. For 200000000 records, the first pass writes 178956970
                // and the second 21043030.
                if (leftToWrite < 178956970u)
                {
                    nextWrite = leftToWrite;
                }
                else
                {
                    nextWrite = 178956970u;
                }

                writeChunk = nextWrite;
                ajjh(ar, (void*)writeFrom, writeChunk * 12u);
                leftToWrite = leftToWrite - writeChunk;
                writeFrom = (CLR_REPDOK.CfgData*)((nint)writeFrom + (int)(writeChunk * 12u));
            }
        }
        else
        {
            leftToRead = (uint)nCount;
            readInto = pElements;
            while (leftToRead > 0u)
            {
                uint nextRead;
                // Reading uses the same chunking and advances readInto by each chunk's byte
                // length.
                if (leftToRead < 178956970u)
                {
                    nextRead = leftToRead;
                }
                else
                {
                    nextRead = 178956970u;
                }

                readChunk = nextRead;
                aakp(ar, (void*)readInto, readChunk * 12u);
                leftToRead = leftToRead - readChunk;
                readInto = (CLR_REPDOK.CfgData*)((nint)readInto + (int)(readChunk * 12u));
            }
        }
    }

    internal static unsafe std.allocator_SWaluta* aipr(std.allocator_SWaluta* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std._Compressed_pair_SWaluta* aips(std._Compressed_pair_SWaluta* this_, std._One_then_variadic_args_t tag, std.allocator_SWaluta* _Val1)
    {
        // _Al passes through but is not stored; only the pointers are zeroed.
        aipr(_Val1);
        aipb((std._Vector_val_SWaluta*)this_);
        return this_;
    }

    internal static unsafe void aipt(ATL.CStringA* _First, ATL.CStringA* _Last, std.allocator_CStringA* _Al, std.dx tag)
    {
        // Destroys each string in [_First, _Last) with a 4-byte step; no memory is freed here.
        while ((nint)_First != (nint)_Last)
        {
            aiqa(_Al, aipz(_First));
            _First = (ATL.CStringA*)((nint)_First + 4);
        }
    }

    internal static unsafe void aipu(CLR_REPDOK.SWaluta* _First, CLR_REPDOK.SWaluta* _Last, std.allocator_SWaluta* _Al, std.dx tag)
    {
        // Same for SWaluta with a 16-byte step, so _Last must be reachable from _First in whole
        // 16-byte steps.
        while ((nint)_First != (nint)_Last)
        {
            aiqb(_Al, aiom(_First));
            _First = (CLR_REPDOK.SWaluta*)((nint)_First + 16);
        }
    }

    internal static unsafe int aipw(CLR_REPDOK.SWaluta** _First, CLR_REPDOK.SWaluta** _Last)
    {
        std.random_access_iterator_tag tag;
        // tag only selects aiqd's overload.
        return aiqd(_First, _Last, tag);
    }

    internal static uint aipx(uint _Count)
    {
        uint byteCount;
        // Bytes for _Count records at 16 each, so 3 gives 48. Counts above 268435455 give
        // uint.MaxValue instead of the product.
        byteCount = _Count * 16u;
        if (268435455u < _Count)
        {
            byteCount = uint.MaxValue;
        }

        return byteCount;
    }

    internal static unsafe ATL.CStringA* aipz(ATL.CStringA* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe void aiqa(std.allocator_CStringA* _Al, ATL.CStringA* _Ptr)
    {
        // Flags 0 destroys the string without freeing its slot.
        aads(_Ptr, 0u);
    }

    internal static unsafe void aiqb(std.allocator_SWaluta* _Al, CLR_REPDOK.SWaluta* _Ptr)
    {
        // Flags 0, so aiqk destroys the record but does not free its 16 bytes.
        aiqk(_Ptr, 0u);
    }

    internal static unsafe CLR_REPDOK.SWaluta* aiqc(CLR_REPDOK.SWaluta* _Ptr)
    {
        return _Ptr;
    }

    internal static unsafe int aiqd(CLR_REPDOK.SWaluta** _First, CLR_REPDOK.SWaluta** _Last, std.random_access_iterator_tag tag)
    {
        // Both arguments point to pointers. The difference of the pointed-to addresses, shifted
        // right by 4, is the record count: 0x2000 to 0x2040 gives 4.
        return *(int*)_Last - *(int*)_First >> 4;
    }

    internal static unsafe CLR_REPDOK.SWaluta* aiqe(CLR_REPDOK.SWaluta* _Src, int __unnamed001)
    {
        return _Src;
    }

    /// <summary>
    /// Stores the raw pointer _UIt into the iterator slot at _It.
    /// </summary>
    internal static unsafe void aiqh(CLR_REPDOK.SWaluta** _It, CLR_REPDOK.SWaluta* _UIt)
    {
        *(int*)_It = (int)_UIt;
    }

    internal static unsafe void* aiqk(CLR_REPDOK.SWaluta* this_, uint flags)
    {
        // aiho destroys the record's contents. Only when bit 0 of flags is set are its 16 bytes
        // also freed.
        aiho(this_);
        if ((flags & 1u) != 0u)
        {
            delete((void*)this_, 16u);
        }

        return (void*)this_;
    }
}
