/*
 * One sales or purchase row read from a JPK file.
 */
using Common.Enums;
using System;

namespace Meltalix.Data.Items
{
    public class JpkRowItem
    {
        public TypRejestru TypRejestru { get; set; }
        public string NumerDokumentu { get; set; }
        public string NazwaKontahenta { get; set; }
        public string NipKontrahenta { get; set; }
        /// <summary>
        /// Holds the purchase date on purchase rows. On sales rows it holds the sale date, or the
        /// issue date when the sale date is missing.
        /// </summary>
        public DateTime? DataZakupu { get; set; }
        public DateTime? DataWplywu { get; set; }
        /// <summary>
        /// Flag codes and document type joined with ", ", never null when built by JpkLoader.
        /// </summary>
        public string KodyJpk { get; set; }
        public decimal Netto { get; set; }
        public decimal Vat { get; set; }
        /// <summary>
        /// Computed each time from the two stored amounts.
        /// </summary>
        public decimal Brutto => this.Netto + this.Vat;
    }
}
