/*
 * Loads the same client's files from earlier months and keys every row by register type, NIP and
 * document number. It then reports each row of the current file that shares its key with another
 * row, listing the files that other row came from.
 */
using Common.Enums;
using Common.Functions.DataLoaders;
using Meltalix.Data.Items;
using System.Linq;

namespace Meltalix.Business
{
    public class DuplicateAnalizer : BaseAnalizer
    {
        public override AnalizeType AnalizeType => AnalizeType.Duplikaty;

        public override void DoAnalize(AnalizParams analizParams, JpkItem jpkItem)
        {
            var jpkLoader = new JpkLoader(this.Session);
            // The range runs from MiesiaceWstecz months before the period to the month before it.
            // For example, 3 months before a March file loads December through February. With 0
            // the start lies after the end, so nothing loads and only the current file is checked.
            jpkLoader.Load(this.Client.OptimaLogin, jpkItem.Okres.AddMonths(-analizParams.MiesiaceWstecz), jpkItem.Okres.AddMonths(-1));
            // Prepend adds the current file, which the loaded range never includes, so duplicates
            // within the file itself are found too.
            var wiersze = jpkLoader.JpkItems.Prepend(jpkItem).SelectMany(plik => plik.Items.Select(row => new { plik.NazwaPliku, row })).ToLookup(w => Klucz(w.row));
            foreach (var row in jpkItem.Items)
            {
                // The reference comparison leaves out the row itself. A second identical row in
                // the same file makes that file's own name appear.
                var pliki = wiersze[Klucz(row)].Where(w => w.row != row).Select(w => w.NazwaPliku).Distinct().ToList();
                if (pliki.Count > 0)
                {
                    this.AddResult(row, "Duplikat w pliku: " + string.Join(", ", pliki));
                }
            }
        }

        private static string Klucz(JpkRowItem row)
        {
            // Trimming and upper-casing make " fv/1 " and "FV/1" match. A null NIP or number
            // becomes empty, so rows missing both share one key per register type.
            return $"{row.TypRejestru}|{row.NipKontrahenta?.Trim().ToUpperInvariant()}|{row.NumerDokumentu?.Trim().ToUpperInvariant()}";
        }
    }
}
