/*
 * Compares the client's related-entity NIPs with the TP marker on each row. A related counterparty
 * is always reported. A sale to a related counterparty without TP is reported as a missing marker.
 * A sale marked TP to an unrelated counterparty is reported too. Unrelated purchases are ignored.
 */
using Common.Enums;
using Meltalix.Data.Items;
using Meltalix.DB.Model;
using NHibernate;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Meltalix.Business
{
    public class TPAnalizer : BaseAnalizer
    {
        /// <summary>
        /// Related-entity NIPs of the current client, reduced to digits. Init fills the set.
        /// </summary>
        private HashSet<string> powiazaneNipy;

        public override AnalizeType AnalizeType => AnalizeType.TP;

        public override void Init(ISession session, Kontrahenci client)
        {
            base.Init(session, client);
            // ToList runs before Select(Cyfry), so digit stripping happens in memory rather than
            // in the query.
            this.powiazaneNipy = new HashSet<string>(session.Query<PodmiotyPowiazane>().Where(p => p.Kontrahent == client).Select(p => p.Nip).ToList().Select(Cyfry));
            // Dropping the empty entry keeps rows without a NIP from matching a related entity
            // that has no digits.
            this.powiazaneNipy.Remove("");
        }

        public override void DoAnalize(AnalizParams analizParams, JpkItem jpkItem)
        {
            foreach (var row in jpkItem.Items)
            {
                var sprzedaz = row.TypRejestru == TypRejestru.Sprzedaz;
                // KodyJpk is the comma-joined list built by JpkLoader. Each code is trimmed before
                // comparison.
                var oznaczonaTp = row.KodyJpk.Split(',').Any(k => k.Trim() == "TP");
                if (this.powiazaneNipy.Contains(Cyfry(row.NipKontrahenta)))
                {
                    this.AddResult(row, sprzedaz && !oznaczonaTp ? "Podmiot powiązany, brak oznaczenia TP" : "Podmiot powiązany");
                }
                else if (sprzedaz && oznaczonaTp)
                {
                    this.AddResult(row, "Oznaczenie TP, kontrahent niepowiązany");
                }
            }
        }

        private static string Cyfry(string nip)
        {
            // Every non-digit goes, a country prefix included, so "PL 123-456-32-18" becomes
            // "1234563218".
            return Regex.Replace(nip ?? "", @"\D", "");
        }
    }
}
