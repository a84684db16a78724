/*
 * Copies one native period item into plain managed properties and gives back its id. FirstByOrder
 * and LastByOrder each ask Module1 for an item pointer from GetPeriodMgr. When the pointer is
 * non-null they copy the item with CopyValue; when it is null they reset everything with Clear.
 * The object's fields are the only state, and they hold whatever the most recent FirstByOrder,
 * LastByOrder or Clear call wrote.
 */
namespace Sage.PL.Payroll.Application;

using System;

/// <summary>
/// The object keeps no pointer to the native item after a load. Every value is copied into fields,
/// so later native changes stay invisible until FirstByOrder or LastByOrder runs again.
/// </summary>
public class PeriodItemDotNet : Sage.PL.Payroll.Interfaces.Business.IPeriodItemUnsafe
{

    private long id;

    private string name;

    private int flags;

    private int type;

    private System.DateTime periodBase;

    private System.DateTime periodPodDoch;

    private System.DateTime periodZUS;

    private System.DateTime dataBegin;

    private System.DateTime dataEnd;

    private long idPrev;

    private long idTpl;

    private long szablon;

    private long zestaw;

    private long zestElem;

    private long rapSet0;

    private long rapSet1;

    private long idKorygowanego;

    private System.DateTime datWyplaty;

    /// <summary>
    /// Every property is virtual, and CopyValue and Clear write through the setters rather than the
    /// fields. A subclass that overrides a setter therefore sees every loaded or cleared value.
    /// </summary>
    public virtual long Id
    {
        get
        {
            return this.id;
        }
        set
        {
            this.id = value;
        }
    }

    public virtual string Name
    {
        get
        {
            return this.name;
        }
        set
        {
            this.name = value;
        }
    }

    public virtual int Flags
    {
        get
        {
            return this.flags;
        }
        set
        {
            this.flags = value;
        }
    }

    public virtual int Type
    {
        get
        {
            return this.type;
        }
        set
        {
            this.type = value;
        }
    }

    public virtual System.DateTime PeriodBase
    {
        get
        {
            return this.periodBase;
        }
        set
        {
            this.periodBase = value;
        }
    }

    public virtual System.DateTime PeriodPodDoch
    {
        get
        {
            return this.periodPodDoch;
        }
        set
        {
            this.periodPodDoch = value;
        }
    }

    public virtual System.DateTime PeriodZUS
    {
        get
        {
            return this.periodZUS;
        }
        set
        {
            this.periodZUS = value;
        }
    }

    public virtual System.DateTime DataBegin
    {
        get
        {
            return this.dataBegin;
        }
        set
        {
            this.dataBegin = value;
        }
    }

    public virtual System.DateTime DataEnd
    {
        get
        {
            return this.dataEnd;
        }
        set
        {
            this.dataEnd = value;
        }
    }

    public virtual long IdPrev
    {
        get
        {
            return this.idPrev;
        }
        set
        {
            this.idPrev = value;
        }
    }

    public virtual long IdTpl
    {
        get
        {
            return this.idTpl;
        }
        set
        {
            this.idTpl = value;
        }
    }

    public virtual long Szablon
    {
        get
        {
            return this.szablon;
        }
        set
        {
            this.szablon = value;
        }
    }

    public virtual long Zestaw
    {
        get
        {
            return this.zestaw;
        }
        set
        {
            this.zestaw = value;
        }
    }

    public virtual long ZestElem
    {
        get
        {
            return this.zestElem;
        }
        set
        {
            this.zestElem = value;
        }
    }

    public virtual long RapSet0
    {
        get
        {
            return this.rapSet0;
        }
        set
        {
            this.rapSet0 = value;
        }
    }

    public virtual long RapSet1
    {
        get
        {
            return this.rapSet1;
        }
        set
        {
            this.rapSet1 = value;
        }
    }

    public virtual long IdKorygowanego
    {
        get
        {
            return this.idKorygowanego;
        }
        set
        {
            this.idKorygowanego = value;
        }
    }

    public virtual System.DateTime dat_wyplaty
    {
        get
        {
            return this.datWyplaty;
        }
        set
        {
            this.datWyplaty = value;
        }
    }

    public unsafe virtual long FirstByOrder()
    {
        // The pointer from Module1.ajzo may be null, which is the case that leads to Clear and a
        // zero result below.
        ATL.AMOBJ.CAmPeriodItem* item = Module1.ajzo(Module1.GetPeriodMgr());
        // CopyValue must not get a null item; with no period the properties read as cleared.
        if (item != null)
        {
            this.CopyValue(item);
        }
        else
        {
            this.Clear();
        }
        // The id is read again from the native item instead of taken from this.Id, so the result
        // matches what CopyValue stored. For a native id of 42, the method returns 42 and Id also
        // becomes 42. For a null item the result is 0, the same value Clear puts in Id.
        uint id;
        if (item != null)
        {
            id = Module1.aauw((ATL.AMOBJ.CAmSalPeriod*)item);
        }
        else
        {
            id = 0;
        }
        return id;
    }

    public unsafe virtual long LastByOrder()
    {
        // Works the same way as FirstByOrder; the only difference is that the item pointer comes
        // from Module1.ajzl instead of Module1.ajzo.
        ATL.AMOBJ.CAmPeriodItem* item = Module1.ajzl(Module1.GetPeriodMgr());
        if (item != null)
        {
            this.CopyValue(item);
        }
        else
        {
            this.Clear();
        }
        uint id;
        if (item != null)
        {
            id = Module1.aauw((ATL.AMOBJ.CAmSalPeriod*)item);
        }
        else
        {
            id = 0;
        }
        return id;
    }

    /// <summary>
    /// Produces the state that FirstByOrder and LastByOrder leave when no item exists. new
    /// DateTime() equals DateTime.MinValue, so a cleared date reads the same as an empty date that
    /// CopyValue writes. The method always returns 1.
    /// </summary>
    public virtual int Clear()
    {
        this.Id = 0;
        this.Flags = 0;
        this.Type = 0;
        this.PeriodBase = new System.DateTime();
        this.PeriodPodDoch = new System.DateTime();
        this.PeriodZUS = new System.DateTime();
        this.DataBegin = new System.DateTime();
        this.DataEnd = new System.DateTime();
        this.dat_wyplaty = new System.DateTime();
        this.IdPrev = 0;
        this.IdTpl = 0;
        this.Szablon = 0;
        this.Zestaw = 0;
        this.ZestElem = 0;
        this.RapSet0 = 0;
        this.RapSet1 = 0;
        this.IdKorygowanego = 0;
        return 1;
    }

    /// <summary>
    /// The value argument must be non-null; both callers check for null before calling. The same
    /// pointer is passed as CAmPeriodItem, CAmSalPeriod or CAmPeriodFlag depending on the Module1
    /// call, and fields are read at fixed byte offsets from its start.
    /// </summary>
    private unsafe void CopyValue(ATL.AMOBJ.CAmPeriodItem* value)
    {
        this.Id = Module1.aauw((ATL.AMOBJ.CAmSalPeriod*)value);
        // new string over a pointer copies the characters into a new managed string, so Name stays
        // valid after the native item changes.
        this.Name = new string(Module1.ajgq((ATL.ATLSQLOB.FF_STR_TYPE*)((byte*)value + 16)));
        this.Flags = Module1.aeke((ATL.AMOBJ.CAmPeriodFlag*)value);
        this.Type = Module1.aeki(value);
        // Each date is first tested with ajnk. When it returns 0, the property becomes
        // DateTime.MinValue without calling the constructor. Otherwise ajnj, ajni and ajnd supply
        // year, month and day in the DateTime(int, int, int) parameter order. An invalid
        // combination, such as month 13, makes the constructor throw ArgumentOutOfRangeException.
        // Properties set before the throw keep their new values, and the rest keep their old ones.
        if (Module1.ajnk((ATL.Misc.FF_DATE*)((byte*)value + 8)) != 0)
        {
            this.PeriodBase = new System.DateTime(Module1.ajnj((ATL.Misc.FF_DATE*)((byte*)value + 8)), Module1.ajni((ATL.Misc.FF_DATE*)((byte*)value + 8)), Module1.ajnd((ATL.Misc.FF_DATE*)((byte*)value + 8)));
        }
        else
        {
            this.PeriodBase = System.DateTime.MinValue;
        }
        // Same test-then-build pattern as PeriodBase, reading the date at offset 20; PeriodZUS,
        // DataBegin, DataEnd and dat_wyplaty repeat it at 24, 70, 74 and 78.
        if (Module1.ajnk((ATL.Misc.FF_DATE*)((byte*)value + 20)) != 0)
        {
            this.PeriodPodDoch = new System.DateTime(Module1.ajnj((ATL.Misc.FF_DATE*)((byte*)value + 20)), Module1.ajni((ATL.Misc.FF_DATE*)((byte*)value + 20)), Module1.ajnd((ATL.Misc.FF_DATE*)((byte*)value + 20)));
        }
        else
        {
            this.PeriodPodDoch = System.DateTime.MinValue;
        }
        if (Module1.ajnk((ATL.Misc.FF_DATE*)((byte*)value + 24)) != 0)
        {
            this.PeriodZUS = new System.DateTime(Module1.ajnj((ATL.Misc.FF_DATE*)((byte*)value + 24)), Module1.ajni((ATL.Misc.FF_DATE*)((byte*)value + 24)), Module1.ajnd((ATL.Misc.FF_DATE*)((byte*)value + 24)));
        }
        else
        {
            this.PeriodZUS = System.DateTime.MinValue;
        }
        if (Module1.ajnk((ATL.Misc.FF_DATE*)((byte*)value + 70)) != 0)
        {
            this.DataBegin = new System.DateTime(Module1.ajnj((ATL.Misc.FF_DATE*)((byte*)value + 70)), Module1.ajni((ATL.Misc.FF_DATE*)((byte*)value + 70)), Module1.ajnd((ATL.Misc.FF_DATE*)((byte*)value + 70)));
        }
        else
        {
            this.DataBegin = System.DateTime.MinValue;
        }
        if (Module1.ajnk((ATL.Misc.FF_DATE*)((byte*)value + 74)) != 0)
        {
            this.DataEnd = new System.DateTime(Module1.ajnj((ATL.Misc.FF_DATE*)((byte*)value + 74)), Module1.ajni((ATL.Misc.FF_DATE*)((byte*)value + 74)), Module1.ajnd((ATL.Misc.FF_DATE*)((byte*)value + 74)));
        }
        else
        {
            this.DataEnd = System.DateTime.MinValue;
        }
        // Native 32-bit fields are read as unsigned, so a stored -1 becomes 4294967295 here rather
        // than -1; the same holds for every field below.
        this.IdPrev = (uint)*(int*)((byte*)value + 28);
        // These three values come from Module1 calls rather than raw offset reads. Their sign
        // handling therefore follows those calls' return types, not the unsigned cast used for the
        // neighbouring fields.
        this.IdTpl = Module1.aekf(value);
        this.Szablon = Module1.aekg(value);
        this.Zestaw = Module1.aekh(value);
        this.ZestElem = (uint)*(int*)((byte*)value + 54);
        this.RapSet0 = (uint)*(int*)((byte*)value + 58);
        this.RapSet1 = (uint)*(int*)((byte*)value + 62);
        this.IdKorygowanego = (uint)*(int*)((byte*)value + 4);
        // dat_wyplaty is loaded last, after all the integer fields. If its date is invalid, the
        // exception comes only after every other property has already been updated from this item.
        if (Module1.ajnk((ATL.Misc.FF_DATE*)((byte*)value + 78)) != 0)
        {
            this.dat_wyplaty = new System.DateTime(Module1.ajnj((ATL.Misc.FF_DATE*)((byte*)value + 78)), Module1.ajni((ATL.Misc.FF_DATE*)((byte*)value + 78)), Module1.ajnd((ATL.Misc.FF_DATE*)((byte*)value + 78)));
        }
        else
        {
            this.dat_wyplaty = System.DateTime.MinValue;
        }
    }
}
