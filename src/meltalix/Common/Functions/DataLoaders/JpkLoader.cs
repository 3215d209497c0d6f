/*
 * Reads JPK XML files from a folder made of the configured path plus the Optima login. It keeps
 * only JPK_V7M and JPK_V7K files whose period falls in the requested range, and turns their sales
 * and purchase rows into JpkRowItem objects. Each kept file is linked to a stored JpkFile record
 * and added to JpkItems, which is sorted newest first. Elements are matched by local name only, so
 * the XML namespace of the file does not matter.
 */
using Common.Enums;
using Meltalix.Data.Items;
using Meltalix.DB;
using Meltalix.DB.Model;
using NHibernate;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Common.Functions.DataLoaders
{
    public class JpkLoader
    {
        /// <summary>
        /// The sales net columns, summed into Netto for each sales row.
        /// </summary>
        private static readonly string[] nettoSprzedazy = "K_10 K_11 K_13 K_15 K_17 K_19 K_21 K_22 K_23 K_25 K_27 K_29 K_31".Split(' ');
        /// <summary>
        /// The sales VAT columns, summed into Vat.
        /// </summary>
        private static readonly string[] vatSprzedazy = "K_16 K_18 K_20 K_24 K_26 K_28 K_30 K_32 K_33 K_34 K_35 K_36 K_360".Split(' ');
        /// <summary>
        /// Procedure markers that Kody copies into KodyJpk when their element holds "1".
        /// </summary>
        private static readonly string[] procedury = "SW EE TP TT_WNT TT_D MR_T MR_UZ I_42 I_63 B_SPV B_SPV_DOSTAWA B_MPV_PROWIZJA MPP IMP WSTO_EE IED KorektaPodstawyOpodt".Split(' ');
        private readonly ISession session;

        public JpkLoader(ISession session)
        {
            this.session = session;
        }

        public List<JpkItem> JpkItems { get; } = new List<JpkItem>();

        public void Load(string optimaLogin, DateTime from, DateTime to)
        {
            // If the ScieżkaJpk setting is missing, the default null reaches Path.Combine, which
            // throws ArgumentNullException.
            var folder = Path.Combine(ConfiguractionWrapper.GetConfigValue<string>(KonfiguracjaField.ScieżkaJpk, this.session, null), optimaLogin);
            foreach (var file in Directory.GetFiles(folder, "*.xml"))
            {
                var root = XDocument.Load(file).Root;
                var naglowek = Element(root, "Naglowek");
                var kod = Value(naglowek, "KodFormularza");
                // Only these two form codes get a period, taken from Rok and Miesiac on the first
                // day of that month. Any other form gets MinValue and so fails the lower bound
                // below.
                var okres = kod == "JPK_V7M" || kod == "JPK_V7K" ? new DateTime(int.Parse(Value(naglowek, "Rok")), int.Parse(Value(naglowek, "Miesiac")), 1) : DateTime.MinValue;
                // The lower bound is moved back to the first day of the month of from, so a from
                // value in mid-month still admits that month's file. The upper bound compares the
                // period, always a first day of a month, with to unchanged.
                if (okres < new DateTime(from.Year, from.Month, 1) || okres > to)
                {
                    continue;
                }

                var item = new JpkItem { NazwaPliku = Path.GetFileName(file), Okres = okres };
                // This runs one database query per file, and inserts a record when none exists
                // yet.
                item.JpkFile = this.GetJpkFile(optimaLogin, item);
                // For sales rows, DataZakupu holds the sale date, or the issue date when the sale
                // date is absent.
                item.Items.AddRange(Rows(root, "SprzedazWiersz").Select(w => new JpkRowItem
                {
                    TypRejestru = TypRejestru.Sprzedaz,
                    NumerDokumentu = Value(w, "DowodSprzedazy"),
                    NazwaKontahenta = Value(w, "NazwaKontrahenta"),
                    NipKontrahenta = Value(w, "NrKontrahenta"),
                    DataZakupu = Date(Value(w, "DataSprzedazy") ?? Value(w, "DataWystawienia")),
                    KodyJpk = Kody(w, "TypDokumentu"),
                    Netto = Sum(w, nettoSprzedazy),
                    Vat = Sum(w, vatSprzedazy)
                }));
                item.Items.AddRange(Rows(root, "ZakupWiersz").Select(w => new JpkRowItem
                {
                    TypRejestru = TypRejestru.Zakup,
                    NumerDokumentu = Value(w, "DowodZakupu"),
                    NazwaKontahenta = Value(w, "NazwaDostawcy"),
                    NipKontrahenta = Value(w, "NrDostawcy"),
                    DataZakupu = Date(Value(w, "DataZakupu")),
                    DataWplywu = Date(Value(w, "DataWplywu")),
                    KodyJpk = Kody(w, "DokumentZakupu"),
                    Netto = Sum(w, "K_40", "K_42"),
                    Vat = Sum(w, "K_41", "K_43", "K_44", "K_45", "K_46", "K_47")
                }));
                this.JpkItems.Add(item);
            }

            // Newest period first. DuplicateAnalizer does not depend on this order.
            this.JpkItems.Sort((a, b) => b.Okres.CompareTo(a.Okres));
        }

        /// <summary>
        /// Looks up the record by login and file name, and creates it when none is found. Flush
        /// writes a new record at once. An existing record is reused as it is, and its Okres is not
        /// updated.
        /// </summary>
        private JpkFile GetJpkFile(string optimaLogin, JpkItem item)
        {
            var jpkFile = this.session.Query<JpkFile>().FirstOrDefault(f => f.OptimaLogin == optimaLogin && f.NazwaPliku == item.NazwaPliku);
            if (jpkFile == null)
            {
                jpkFile = new JpkFile { OptimaLogin = optimaLogin, NazwaPliku = item.NazwaPliku, Okres = item.Okres };
                this.session.Save(jpkFile);
                this.session.Flush();
            }

            return jpkFile;
        }

        /// <summary>
        /// Descendants finds rows at any depth below the root.
        /// </summary>
        private static IEnumerable<XElement> Rows(XElement root, string name) => root.Descendants().Where(e => e.Name.LocalName == name);

        private static XElement Element(XElement parent, string name) => parent?.Elements().FirstOrDefault(e => e.Name.LocalName == name);

        private static string Value(XElement parent, string name) => Element(parent, name)?.Value;

        /// <summary>
        /// A missing element gives null. A present value that cannot be parsed throws
        /// FormatException.
        /// </summary>
        private static DateTime? Date(string value) => value == null ? (DateTime?)null : DateTime.Parse(value, CultureInfo.InvariantCulture);

        /// <summary>
        /// Missing columns count as zero. For example, K_40 "100.50" with no K_42 gives 100.50.
        /// </summary>
        private static decimal Sum(XElement row, params string[] names) => names.Sum(n => decimal.Parse(Value(row, n) ?? "0", CultureInfo.InvariantCulture));

        private static string Kody(XElement row, string typDokumentu)
        {
            // Takes the names of flag elements set to "1" that start with GTU_ or appear in
            // procedury, then adds the document type last and drops nulls. For example, GTU_01=1,
            // TP=1 and a type of FP give "GTU_01, TP, FP".
            var kody = row.Elements().Where(e => e.Value == "1" && (e.Name.LocalName.StartsWith("GTU_") || procedury.Contains(e.Name.LocalName))).Select(e => e.Name.LocalName);
            return string.Join(", ", kody.Concat(new[] { Value(row, typDokumentu) }).Where(k => k != null));
        }
    }
}
