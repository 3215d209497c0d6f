/*
 * Options for an analysis run. MiesiaceWstecz is the number of earlier months DuplicateAnalizer
 * loads.
 */
namespace Meltalix.Data.Items
{
    public class AnalizParams
    {
        public int MiesiaceWstecz { get; set; }
    }
}
