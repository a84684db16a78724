// Stand-in for the host's accounting-documents assemblies: the documents store, BI dimensions and the documents control.
using System;
using System.Collections.Generic;
using System.Linq;
using Forte.Kadry.X3.Structures;
using Symfonia.Common.Defs;

namespace Forte.Kadry.X3.Structures
{
    public interface IDocumentPK
    {
        string Status { get; }
    }

    public interface IClasificationDimension
    {
        int? DimOrderBI { get; }
    }

    public class DocumentPK : IDocumentPK
    {
        public int Id { get; set; }
        public int PeriodId { get; set; }
        public DateTime Date { get; set; }
        public string Status { get; set; }
    }

    public class ClasificationDimension : IClasificationDimension
    {
        public int? DimOrderBI { get; set; }
    }
}

namespace Forte.Kadry.X3
{
    public static class FDocumentsPK
    {
        public static readonly List<DocumentPK> Documents = new List<DocumentPK>();
        public static readonly Dictionary<int, IClasificationDimension> Dimensions = new Dictionary<int, IClasificationDimension>();

        /// <summary>
        /// Reads the documents that match every filter given; a null filter matches all.
        /// </summary>
        public static IResult GetDocumentsPK(int? idDok, int? idOkresPlatniczy, DateTime? dataOd, DateTime? dataDo, ref IList<IDocumentPK> documents)
        {
            documents = Documents.Where(d => (idDok == null || d.Id == idDok) && (idOkresPlatniczy == null || d.PeriodId == idOkresPlatniczy)
                && (dataOd == null || d.Date >= dataOd) && (dataDo == null || d.Date <= dataDo)).ToList<IDocumentPK>();
            return new CResult("GetDocumentsPK");
        }

        public static IResult GetDimForBI(ref Dictionary<int, IClasificationDimension> dims)
        {
            dims = new Dictionary<int, IClasificationDimension>(Dimensions);
            return new CResult("GetDimForBI");
        }
    }
}

namespace Forte.Kadry.X3.UI
{
    /// <summary>
    /// The accounting documents view; its Print and Export buttons raise the events.
    /// </summary>
    public class AccountingDocumentsControl
    {
        public event EventHandler PrintEvent;
        public event EventHandler ExportEvent;

        public bool CooperationX3 { get; private set; }

        public void SetCooperationX3(bool on)
        {
            CooperationX3 = on;
        }

        public void PressPrint()
        {
            PrintEvent?.Invoke(this, EventArgs.Empty);
        }

        public void PressExport()
        {
            ExportEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
