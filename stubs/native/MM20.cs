// Stand-in for the host's posting-list engine (MM20): a list of posting lines with a cursor.
using System;
using System.Collections.Generic;

public static unsafe class MM20
{
    public static CPozKsiegElemList* NewList()
    {
        CPozKsiegElemList* list = (CPozKsiegElemList*)NativeHeap.New(sizeof(CPozKsiegElemList), new List<IntPtr>());
        list->_collPos = -1;
        return list;
    }

    public static void Append(CPozKsiegElemList* list, CPozKsiegElem line)
    {
        CPozKsiegElem* item = (CPozKsiegElem*)NativeHeap.New(sizeof(CPozKsiegElem));
        *item = line;
        NativeHeap.State<List<IntPtr>>(list).Add((IntPtr)item);
        list->_mira_collection._count++;
    }

    /// <summary>
    /// Moves the cursor one line on and returns that line, or null (cursor past the end).
    /// </summary>
    public static void* _ZN16CPozKsiegElemList11GetNextItemEv(CPozKsiegElemList* list)
    {
        if (list->_collPos < (int)list->_mira_collection._count)
        {
            list->_collPos++;
        }
        return _ZN16CPozKsiegElemList9ItemAtPosEv(list);
    }

    /// <summary>
    /// Moves the cursor one line back and returns that line, or null (cursor before the first).
    /// </summary>
    public static void* _ZN16CPozKsiegElemList11GetPrevItemEv(CPozKsiegElemList* list)
    {
        if (list->_collPos >= 0)
        {
            list->_collPos--;
        }
        return _ZN16CPozKsiegElemList9ItemAtPosEv(list);
    }

    public static void* _ZN16CPozKsiegElemList9ItemAtPosEv(CPozKsiegElemList* list)
    {
        List<IntPtr> items = NativeHeap.State<List<IntPtr>>(list);
        int pos = list->_collPos;
        return pos >= 0 && pos < items.Count ? (void*)items[pos] : null;
    }
}
