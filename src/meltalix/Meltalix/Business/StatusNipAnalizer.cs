/*
 * Reports rows whose counterparty NIP fails the check-digit test. PoprawnyNip is also used by
 * StatusVatAnalizer to normalise NIPs before querying the register.
 */
using Common.Enums;
using Meltalix.Data.Items;
using System.Linq;
using System.Text.RegularExpressions;

namespace Meltalix.Business
{
    public class StatusNipAnalizer : BaseAnalizer
    {
        /// <summary>
        /// Weights for the first nine digits. The weighted sum modulo 11 must equal the tenth
        /// digit.
        /// </summary>
        private static readonly int[] wagi = { 6, 5, 7, 2, 3, 4, 5, 6, 7 };

        public override AnalizeType AnalizeType => AnalizeType.StatusNip;

        // the ten digits of a valid Polish NIP, or null
        public static string PoprawnyNip(string nip)
        {
            // Whitespace and hyphens are removed, and so is a leading PL in either case. Anything
            // other than exactly ten digits gives null.
            var cyfry = Regex.Replace(nip ?? "", @"[\s-]", "");
            cyfry = Regex.Replace(cyfry, "^PL", "", RegexOptions.IgnoreCase);
            if (!Regex.IsMatch(cyfry, @"^\d{10}$"))
            {
                return null;
            }

            // For example, "123-456-32-18" gives digits whose weighted sum is 118, and 118 modulo
            // 11 is 8, which is the last digit, so the number is valid. A remainder of 10 can
            // never match a digit.
            return wagi.Select((waga, i) => waga * (cyfry[i] - '0')).Sum() % 11 == cyfry[9] - '0' ? cyfry : null;
        }

        // no NIP, "brak" and another country's two-letter prefix are not findings
        public static bool CzyBlednyNip(string nip)
        {
            // The prefix test runs on the trimmed input. A PL-prefixed value goes on to the
            // check-digit test.
            return !string.IsNullOrWhiteSpace(nip) && !Regex.IsMatch(nip.Trim(), "^(?!PL)[A-Z]{2}", RegexOptions.IgnoreCase) && PoprawnyNip(nip) == null;
        }

        public override void DoAnalize(AnalizParams analizParams, JpkItem jpkItem)
        {
            foreach (var row in jpkItem.Items.Where(r => CzyBlednyNip(r.NipKontrahenta)))
            {
                this.AddResult(row, "Niepoprawny numer NIP");
            }
        }
    }
}
