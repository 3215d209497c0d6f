/*
 * Enums for configuration keys, register types and analysis kinds. Their Description attributes
 * give the names shown to users, which BaseAnalizer reads for AnalizeType.
 */
using System.ComponentModel;

namespace Common.Enums
{
    /// <summary>
    /// ConfiguractionWrapper looks these names up as text, so renaming a member leaves existing
    /// configuration rows unmatched.
    /// </summary>
    public enum KonfiguracjaField
    {
        ScieżkaJpk,
        AdresBialejListy
    }

    public enum TypRejestru
    {
        [Description("Sprzedaż")]
        Sprzedaz,
        [Description("Zakup")]
        Zakup
    }

    public enum AnalizeType
    {
        [Description("Analiza TP")]
        TP,
        [Description("Analiza duplikatów")]
        Duplikaty,
        [Description("Analiza statusu VAT")]
        StatusVat,
        [Description("Analiza statusu NIP")]
        StatusNip,
        [Description("Analiza dat sprzedaży")]
        DatySprzedazy
    }
}
