/*
 * Defines two managed classes that implement payroll business interfaces. InfoFirmaDotNet only
 * holds values in virtual auto-properties, and its disposal pattern calls release steps that have
 * empty bodies. InfoPozKsiegDotNet walks a native list through raw pointers. Code in the same
 * assembly first assigns m_pLstPoz. GetNext, GetPrev or GetAt then moves to an item, copies that
 * item's fields into the public properties and returns 1, or returns 0 when there is no item. The
 * properties keep the last copied item between calls, and IsParallel reads one flag bit from them.
 */
using System;

namespace ALRAVIA
{
    #region Using Directive(s)


using Sage.PL.Payroll.Interfaces.Business;
using Sage.PL.Common.Controls;
using System.Windows.Forms;

    #endregion

/// <summary>
/// Every member here is a plain get/set auto-property, so nothing is checked or computed. Values
/// read back exactly as they were assigned, and a property that was never set keeps its default:
/// null for strings and 0 for the int and long members.
/// </summary>
public unsafe class InfoFirmaDotNet : IInfoFirma, IDisposable
{
   public virtual int Fizyczna {get; set;}
   public virtual string NazwaPelna{get; set;}
    public virtual string Nazwa {get; set;}
    public virtual string Skrocona {get; set;}
    public virtual string Wojewodztwo {get; set;}
    public virtual string Gmina{get; set;}
    public virtual string Powiat {get; set;}
public virtual string Miejscowosc {get; set;}
public virtual string Ulica {get; set;}
public virtual string NrDomu {get; set;}
public virtual string NrLokalu {get; set;}
public virtual string Kod {get; set;}
public virtual string Poczta {get; set;}
public virtual string Skrytka {get; set;}
        public virtual string Kraj {get; set;}

    public virtual string Telefon1 { get; set; }
    public virtual string Telefon2{get; set;}
public virtual string Teleks { get; set; }
public virtual string Fax1 {get; set;}
        public virtual string Fax2 {get; set;}
        public virtual string NIP { get; set; }
        public virtual string REGON { get; set; }

        public virtual string NKP { get; set; }
        public virtual string EKD { get; set; }
        public virtual string PKD { get; set; }
public virtual string DataPowstania {get; set;}

public virtual string NazwaOrganuRej { get; set; }

        public virtual string NazwaRejestru{get; set;}
        public virtual string NumerWRejestrze{get; set;}
        public virtual string DataRejestracji{get; set;}
        public virtual long IdSkarb { get; set; }
        public virtual long IdSkarbWlasciciela { get; set; }

        public virtual string NazwaBanku{get; set;}
        public virtual string Konto {get; set;}

        public virtual string NazwaBanku2 { get; set; }
        public virtual string Konto2 {get; set;}

        public virtual string NazwaBanku3 {get; set;}
        public virtual string Konto3 {get; set;}

        public virtual string ZUSNazwa{get; set;}
        public virtual string ZUSUlica {get; set;}
        public virtual string ZUSNrDomu {get; set;}
        public virtual string ZUSKod {get; set;}
public virtual string ZUSMiejscowosc {get; set;}

public virtual string ZUSNazwaBanku {get; set;}
public virtual string ZUSKonto {get; set;}

public virtual string Nazwisko {get; set;}
public virtual string Imie1 {get; set;}
        public virtual string Imie2 {get; set;}
        public virtual string ImieOjca { get; set; }
        public virtual string ImieMatki {get; set;}

        public virtual string DataUrodz {get; set;}
        public virtual string PESEL {get; set;}

public virtual string Wersja { get; set; }
public virtual int Paszport {get; set;}
public virtual string DokumentTozsamosci {get; set;}
public virtual string NrDokumentu {get; set;}

        public virtual string SepTysiecy { get; set; }
        public virtual string SepUlamkow { get; set; }

        public virtual string PoczatekPoryNocnej { get; set; }
        public virtual string KoniecPoryNocnej {get; set;}

         [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged();
            }
            else
            {
                ReleaseUnmanaged();
            }
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        #region Disposal
        /// <summary>
        /// Runs the managed path with Dispose(true), then calls GC.SuppressFinalize so the garbage
        /// collector skips finalization for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion Disposal
    }
}

/// <summary>
/// Wraps a cursor over a native list of booking items. The public properties are a copy of the
/// current item, refreshed only when a navigation call finds an item.
/// </summary>
public unsafe class InfoPozKsiegDotNet: Sage.PL.Payroll.Interfaces.Business.IInfoPozKsiegUnsafe
    {
        public virtual long IdSch { get; set; }
        public virtual int Flags { get; set; }
        public virtual float Value { get; set; }
        public virtual string Multiplier { get; set; }
        public virtual string AccountWn { get; set; }
        public virtual string AccountMa { get; set; }
        public virtual string DescriptionWn { get; set; }
        public virtual string DescriptionMa { get; set; }
        public virtual long IdFKGr { get; set; }
        public virtual long IdComp { get; set; }
        public virtual long IdAttr { get; set; }
        public virtual long NrValue { get; set; }
        public virtual long IdUrzedu { get; set; }

        public virtual int GetNext()
        {
            // With no list assigned, the call returns 0 at once and leaves m_pPoz and all
            // properties unchanged.
            if (m_pLstPoz == (CPozKsiegElemList*) 0) return 0;

            // The native call moves the list's own cursor, so GetNext, GetPrev and GetAt share one
            // position. Each string field is copied into a new managed string, so later changes to
            // native memory do not reach the properties.
            m_pPoz = (CPozKsiegElem*) MM20._ZN16CPozKsiegElemList11GetNextItemEv( m_pLstPoz ); 
            // When the list has no further item, m_pPoz becomes null but the properties keep the
            // previous item's values. Callers must check the return value rather than the
            // properties.
            if ( m_pPoz != (CPozKsiegElem*) 0)
           {
                Flags = m_pPoz->_flags;
                // The native value is narrowed to float before it is stored.
                Value = (float) m_pPoz->_value;
                Multiplier= new String( m_pPoz->_Mnoznik.Get());
                AccountWn = new String( m_pPoz->_Konto_WN.Get());
                AccountMa= new String( m_pPoz->_Konto_MA.Get());
                DescriptionWn= new String( m_pPoz->_Opis_WN.Get());
                DescriptionMa = new String( m_pPoz->_Opis_MA.Get());
                // Each id is converted through uint before it is widened to long, so the stored
                // value is never negative.
                IdFKGr= (uint)m_pPoz->_IdFirmyKlienta;
                IdComp= (uint)m_pPoz->_IdZakladu;
                IdAttr = (uint)m_pPoz->_IdAttr;
                NrValue= (uint)m_pPoz->_nrWartosci;
                IdUrzedu= (uint)m_pPoz->_idUrzeduSkarbowego;
            }

            return m_pPoz != (CPozKsiegElem*)0? 1:0;
        }

        public virtual int GetPrev()
        {
            if (m_pLstPoz == (CPozKsiegElemList*) 0) return 0;

            // Works like GetNext, except the native call steps backward through the list.
            m_pPoz = (CPozKsiegElem*) MM20._ZN16CPozKsiegElemList11GetPrevItemEv( m_pLstPoz ); 
            if ( m_pPoz != (CPozKsiegElem*) 0)
           {
                Flags = m_pPoz->_flags;
                Value = (float) m_pPoz->_value;
                Multiplier= new String( m_pPoz->_Mnoznik.Get());
                AccountWn= new String( m_pPoz->_Konto_WN.Get());
                AccountMa= new String( m_pPoz->_Konto_MA.Get());
                DescriptionWn= new String( m_pPoz->_Opis_WN.Get());
                DescriptionMa=new String( m_pPoz->_Opis_MA.Get());
                IdFKGr= (uint)m_pPoz->_IdFirmyKlienta;
                IdComp= (uint)m_pPoz->_IdZakladu;
                IdAttr = (uint)m_pPoz->_IdAttr;
                NrValue= (uint)m_pPoz->_nrWartosci;
                IdUrzedu= (uint)m_pPoz->_idUrzeduSkarbowego;
            }

            return m_pPoz != (CPozKsiegElem*)0? 1:0;
        }

        public virtual int GetAt(long Index)
        {
            if (m_pLstPoz == (CPozKsiegElemList*) 0) return 0;
            // A negative Index wraps to a large uint. For example, -1 becomes 4294967295, which
            // fails the bound check below unless the list is that large.
            uint index = (uint) Index;

            if (index < m_pLstPoz->_mira_collection._count) 
            {
                // The position is written into the list before ItemAtPos is called. That native
                // call receives only the list pointer, so it reads the position from this field.
                m_pLstPoz->_collPos = (int) index;
                m_pPoz = (CPozKsiegElem*) MM20._ZN16CPozKsiegElemList9ItemAtPosEv(m_pLstPoz);
            }
            else m_pPoz = (CPozKsiegElem*) 0;

            if ( m_pPoz != (CPozKsiegElem*) 0)
            {
                Flags = m_pPoz->_flags;
                Value = (float) m_pPoz->_value;
                Multiplier= new String( m_pPoz->_Mnoznik.Get());
                AccountWn= new String( m_pPoz->_Konto_WN.Get());
                AccountMa= new String( m_pPoz->_Konto_MA.Get());
                DescriptionWn= new String( m_pPoz->_Opis_WN.Get());
                DescriptionMa= new String( m_pPoz->_Opis_MA.Get());
                IdFKGr= (uint)m_pPoz->_IdFirmyKlienta;
                IdComp=(uint)m_pPoz->_IdZakladu;
                IdAttr=(uint)m_pPoz->_IdAttr;
                NrValue=(uint)m_pPoz->_nrWartosci;
                IdUrzedu=(uint)m_pPoz->_idUrzeduSkarbowego;
                return 1;
            }

            return 0;
        }

        public virtual int IsParallel()
        {
            // Returns the lowest bit of the last loaded Flags, so Flags 5 gives 1 and Flags 6
            // gives 0.
            return Flags & 1 ;
        }

        /// <summary>
        /// Points to the item most recently reached by navigation. It is null when the last move
        /// found nothing.
        /// </summary>
        protected virtual CPozKsiegElem* m_pPoz { get; set; }
        /// <summary>
        /// Code in the same assembly must assign this list pointer before navigation. Until it
        /// does, every navigation method returns 0.
        /// </summary>
        protected internal virtual CPozKsiegElemList* m_pLstPoz { get; set; }
    }
