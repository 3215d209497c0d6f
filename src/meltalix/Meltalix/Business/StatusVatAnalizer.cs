/*
 * Queries the VAT register for every row whose NIP is valid. The query is made as of the last day
 * of the file's month. Any status other than "Czynny" is reported, and a missing entry is reported
 * as "brak w wykazie".
 */
using Common.Enums;
using Meltalix.Data.Items;
using Meltalix.DB;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Net;
using System.Text;

namespace Meltalix.Business
{
    // asks the Ministry of Finance's VAT register ("biała lista") for the status of each counterparty
    public class StatusVatAnalizer : BaseAnalizer
    {
        public override AnalizeType AnalizeType => AnalizeType.StatusVat;

        public override void DoAnalize(AnalizParams analizParams, JpkItem jpkItem)
        {
            // The configured AdresBialejListy is used when set. Otherwise the public register
            // address is used.
            var adres = ConfiguractionWrapper.GetConfigValue(KonfiguracjaField.AdresBialejListy, this.Session, "https://wl-api.mf.gov.pl");
            // The last day of the period month: one month after the first day, minus one day.
            var dzien = jpkItem.Okres.AddMonths(1).AddDays(-1);
            var statusy = new Dictionary<string, string>();
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                foreach (var row in jpkItem.Items)
                {
                    // Rows with an invalid NIP are skipped here, since StatusNipAnalizer reports
                    // them.
                    var nip = StatusNipAnalizer.PoprawnyNip(row.NipKontrahenta);
                    if (nip == null)
                    {
                        continue;
                    }

                    // The cache means each distinct NIP is queried once per DoAnalize call,
                    // however many rows share it.
                    if (!statusy.TryGetValue(nip, out var status))
                    {
                        // A NIP not in the register comes back with a subject that is not an
                        // object, and that becomes "brak w wykazie". A network or parse error
                        // throws out of DoAnalize, and findings added before it stay in
                        // ResultsItems.
                        var subject = JObject.Parse(client.DownloadString($"{adres}/api/search/nip/{nip}?date={dzien:yyyy-MM-dd}"))["result"]["subject"];
                        status = statusy[nip] = subject is JObject ? (string)subject["statusVat"] : "brak w wykazie";
                    }

                    if (status != "Czynny")
                    {
                        this.AddResult(row, "Status VAT: " + status);
                    }
                }
            }
        }
    }
}
