/*
 * Plain managed holder for one HR value: text and numeric value, begin, end and entry dates,
 * several ids, and flag bits. Blocked and Fixed share m_nFlags as separate bits, and the
 * dictionary and element ids are kept as uint. clear() sets the defaults, and the constructor and
 * both dispose paths call it, so a disposed value reads like a fresh one.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Unity;
using Sage.PL.Payroll.Interfaces.Business;
using Sage.PL.Payroll.Interfaces.Business.Enums;


namespace AMEXT_HRMGR
{
	public class HRValue : IHRValue
	{
		internal string m_sValue;

		internal double m_dValue;

		internal DateTime? m_sDate;

		internal DateTime? m_sBeginDate;

		internal DateTime? m_sEndDate;

		internal int m_lIdModifierUser;

		internal ValueType m_sModifiedDate;

		internal int m_nValueFromType;

		internal int m_nType;

		internal string m_sDictExtValue;

		internal ILMD m_LMD;

		internal int m_nFlags;

		internal int m_lIdValue;

		internal int m_lIdPaczki;

		internal int m_lIdTransakcji;

		internal int m_lIdZdarzenia;

		internal int m_id_AtrybuKadrowego;

		internal int m_lRowId;

		internal uint m_dwDict;

		internal uint m_dwElem;

		internal int m_isFactor;

		protected IUnityContainer container;

		public string StrValue
		{
			get
			{
				// Never returns null: an unset or cleared value reads as "".
				if (m_sValue != null)
				{
					return m_sValue;
				}
				return "";
			}
			set
			{
				m_sValue = value;
			}
		}

		public double Value
		{
			get
			{
				return m_dValue;
			}
			set
			{
				m_dValue = value;
			}
		}

		public DateTime? BeginDate
		{
			get
			{
				return m_sBeginDate;
			}
			set
			{
				m_sBeginDate = value;
			}
		}

		public DateTime? date
		{
			get
			{
				return m_sDate;
			}
			set
			{
				m_sDate = value;
			}
		}

		public DateTime? EndDate
		{
			get
			{
				return m_sEndDate;
			}
			set
			{
				m_sEndDate = value;
			}
		}

		public bool Blocked
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Bit 0 of m_nFlags.
				return (m_nFlags & 1) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// Masking with -2 clears bit 0 and keeps the others, then the new bit is ORed in.
				// Flags 0x101 set to false gives 0x100.
				m_nFlags = m_nFlags & -2 | (value ? 1 : 0);
			}
		}

		public bool Fixed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Bit 8 of m_nFlags, independent of Blocked.
				return (m_nFlags & 0x100) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// -257 clears only bit 8, so flags 0x101 set to false gives 0x001.
				m_nFlags = m_nFlags & -257 | ((value ? 1 : 0) << 8);
			}
		}

		public int Id_Slownika
		{
			get
			{
				// Stored unsigned, so a stored value above int.MaxValue reads back negative, and
				// setting -1 stores 0xFFFFFFFF.
				return (int)m_dwDict;
			}
			set
			{
				m_dwDict = (uint)value;
			}
		}

		public int Id_elmentu
		{
			get
			{
				return (int)m_dwElem;
			}
			set
			{
				m_dwElem = (uint)value;
			}
		}

		public ILMD LMD
		{
			get
			{
				return m_LMD;
			}
			set
			{
				m_LMD = value;
			}
		}

		public int id_transakcji
		{
			get
			{
				return m_lIdTransakcji;
			}
			set
			{
				m_lIdTransakcji = value;
			}
		}

		public int id_zdarzenia
		{
			get
			{
				return m_lIdZdarzenia;
			}
			set
			{
				m_lIdZdarzenia = value;
			}
		}

		public long id_AtrybuKadrowego
		{
			get
			{
				return m_id_AtrybuKadrowego;
			}
			set
			{
				// Only the low 32 bits of the long are kept.
				m_id_AtrybuKadrowego = (int)value;
			}
		}

		public int Id_Paczki
		{
			get
			{
				return m_lIdPaczki;
			}
			set
			{
				m_lIdPaczki = value;
			}
		}

		public long Id_Row
		{
			get
			{
				return m_lRowId;
			}
			set
			{
				// The setter truncates to int like id_AtrybuKadrowego, so values outside the int
				// range do not round-trip.
				m_lRowId = (int)value;
			}
		}

		public int id_value
		{
			get
			{
				return m_lIdValue;
			}
			set
			{
				m_lIdValue = value;
			}
		}

		/// <summary>
		/// Write-only. The enum is stored as its int value.
		/// </summary>
		public HrValueType ValueType
		{
			set
			{
				m_nType = (int)value;
			}
		}

		public HrValueFromType ValueFromType
		{
			set
			{
				m_nValueFromType = (int)value;
			}
		}

		public bool IsFactor
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Any nonzero stored value reads as true.
				return m_isFactor != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_isFactor = (value ? 1 : 0);
			}
		}

		public HRValue(IUnityContainer container)
		{
			this.container = container;
			clear();
		}

		private void DestroyInstance()
		{
			clear();
		}

		private void FinalizeInstance()
		{
			clear();
		}

		internal void clear()
		{
			m_sValue = null;
			m_dValue = 0.0;
			// The dates reset to MinValue and MaxValue, not null, so a cleared value has a
			// non-null, fully open date range.
			m_sBeginDate = DateTime.MinValue;
			m_sEndDate = DateTime.MaxValue;
			m_sDate = DateTime.MinValue;
			m_lIdModifierUser = 0;
			// The field is typed ValueType, so null is allowed here.
			m_sModifiedDate = null;
			m_nValueFromType = 0;
			m_nType = 0;
			m_sDictExtValue = null;
			m_LMD = null;
			m_nFlags = 0;
			m_lIdValue = 0;
			m_lIdPaczki = 0;
			m_lRowId = 0;
			m_lIdTransakcji = 0;
			m_lIdZdarzenia = 0;
			m_dwDict = 0u;
			// m_isFactor, m_id_AtrybuKadrowego and container are not reset here, so they keep
			// their values across clear().
			m_dwElem = 0u;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DestroyInstance();
			}
			else
			{
				FinalizeInstance();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
