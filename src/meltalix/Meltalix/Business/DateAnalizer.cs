/*
 * Reports sales rows whose date lies outside the file's month. The row date and the period are
 * both formatted as year and month and the two strings are compared.
 */
using Common.Enums;
using Meltalix.Data.Items;
using System.Linq;

namespace Meltalix.Business
{
    public class DateAnalizer : BaseAnalizer
    {
        public override AnalizeType AnalizeType => AnalizeType.DatySprzedazy;

        public override void DoAnalize(AnalizParams analizParams, JpkItem jpkItem)
        {
            // A row with no date gives null, which never equals the period string. Such rows are
            // reported too, with an empty date in the message.
            foreach (var row in jpkItem.Items.Where(r => r.TypRejestru == TypRejestru.Sprzedaz && r.DataZakupu?.ToString("yyyyMM") != jpkItem.Okres.ToString("yyyyMM")))
            {
                this.AddResult(row, $"Data sprzedaży {row.DataZakupu:dd.MM.yyyy} spoza okresu {jpkItem.Okres:MM.yyyy}");
            }
        }
    }
}
