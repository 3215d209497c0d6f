/*
 * xUnit tests drive the JPK analysis module through its own controls, the way a user would: each
 * test builds an Okno, writes JPK_V7M XML files into the client's folder, picks the client and
 * loads, clicks buttons found by their text and reads grid rows back as '|'-joined strings. Okno
 * seeds a new database in a temporary folder, and its timer records message box texts into
 * Komunikaty while handing other modal forms to the Dialog delegate, which a test may replace.
 * Parallel runs are off for the whole assembly, as Application.OpenForms, scanned by every
 * fixture's timer, belongs to the whole process.
 */
using Common.Analizer.View.Modules;
using DevExpress.XtraTab;
using Meltalix.Business;
using Meltalix.DB;
using Meltalix.DB.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Meltalix.Tests.Okno;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Meltalix.Tests
{
    // the module as the start builds it, on its own database and JPK folder; a timer answers (Mono's) message boxes and dialogs
    public sealed class Okno : IDisposable
    {
        /// <summary>
        /// Default counterparty NIP of every generated row; the VAT status test lists it in the
        /// register as Czynny, and AnalizaTP relates it to client 1 in the written form 'PL
        /// 526-025-02-74'.
        /// </summary>
        public const string Nip = "5260250274";
        /// <summary>
        /// A new folder for each fixture; it holds the database file and jpk/ABC, and Dispose
        /// deletes it with everything inside.
        /// </summary>
        public readonly string Katalog = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Texts of the message boxes the timer answered, in the order they appeared; tests compare
        /// the whole list.
        /// </summary>
        public readonly List<string> Komunikaty = new List<string>();
        public readonly JpkAnalizerModule Module;
        /// <summary>
        /// Handler for every modal form that is not a message box; the default accepts it, and
        /// tests replace it to read or fill the form before setting DialogResult.
        /// </summary>
        public Action<Form> Dialog = f => f.DialogResult = DialogResult.OK;
        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread inside the modal loop of
        /// ShowDialog, which lets it close a dialog that a clicked button is still waiting on.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };

        public Okno(string sql = "")
        {
            // ABC is both the name and the OptimaLogin of the seeded client, and jpk is the folder
            // stored below as ScieżkaJpk.
            Directory.CreateDirectory(this.Katalog + "/jpk/ABC");
            var polaczenie = $"Data Source={this.Katalog}/test.db";
            // The session is closed before the module is created on the same connection string.
            using (var session = Database.OpenSession(polaczenie))
            {
                // Client X has no OptimaLogin and Start_RibbonZKlientamiZBazy expects only ABC in
                // the client list; extra sql from a test runs in the same batch, after the seed
                // rows.
                session.CreateSQLQuery($"INSERT INTO Kontrahenci (Nazwa, OptimaLogin) VALUES ('ABC', 'ABC'), ('X', NULL); INSERT INTO Konfiguracja (Nazwa, Wartosc) VALUES ('ScieżkaJpk', '{this.Katalog}/jpk'); {sql}").ExecuteUpdate();
            }

            this.Module = Program.CreateModule(polaczenie);
            this.Module.Show();
            this.timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    // A modal form with the private msgbox_text field counts as a message box: its
                    // text is recorded and it is closed with OK; where that field is absent, every
                    // modal form goes to Dialog instead.
                    var komunikat = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (komunikat == null)
                    {
                        this.Dialog(form);
                    }
                    else
                    {
                        this.Komunikaty.Add((string)komunikat.GetValue(form));
                        form.DialogResult = DialogResult.OK;
                    }
                }
            };
            this.timer.Start();
        }

        /// <summary>
        /// Walks depth-first, each control before its children, in Controls order, so First takes
        /// the earliest match of that walk; the parent itself is never included.
        /// </summary>
        public static IEnumerable<T> Kontrolki<T>(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.OfType<T>().Concat(Kontrolki<T>(c)));

        /// <summary>
        /// One sales row with K_19 100 and K_20 23; kody is inserted right after DataWystawienia,
        /// so extra elements such as DataSprzedazy, GTU_12 or TP end up there.
        /// </summary>
        public static string Sprzedaz(string numer, string nip = Nip, string data = "2026-11-05", string kody = "") =>
            $"<SprzedazWiersz><LpSprzedazy>1</LpSprzedazy><NrKontrahenta>{nip}</NrKontrahenta><NazwaKontrahenta>F</NazwaKontrahenta><DowodSprzedazy>{numer}</DowodSprzedazy><DataWystawienia>{data}</DataWystawienia>{kody}<K_19>100</K_19><K_20>23</K_20></SprzedazWiersz>";

        /// <summary>
        /// One purchase row with K_42 10.5, K_43 2 and K_45 1, coded MK.
        /// </summary>
        public static string Zakup(string numer, string nip = Nip, string data = "2026-11-03") =>
            $"<ZakupWiersz><NrDostawcy>{nip}</NrDostawcy><NazwaDostawcy>D</NazwaDostawcy><DowodZakupu>{numer}</DowodZakupu><DataZakupu>{data}</DataZakupu><DokumentZakupu>MK</DokumentZakupu><K_42>10.5</K_42><K_43>2</K_43><K_45>1</K_45></ZakupWiersz>";

        public void Jpk(string plik, string miesiac, params string[] wiersze)
        {
            // Writes a JPK_V7M for 2026 and the given month; reusing a file name overwrites it, as
            // AnalizaDat_IBrakWynikow does to load new rows.
            File.WriteAllText($"{this.Katalog}/jpk/ABC/{plik}", $"<JPK xmlns=\"http://crd.gov.pl/wzor/2021/12/27/11148/\"><Naglowek><KodFormularza>JPK_V7M</KodFormularza><Rok>2026</Rok><Miesiac>{miesiac}</Miesiac></Naglowek>{string.Concat(wiersze)}</JPK>");
        }

        public void Kliknij(string przycisk) => Kontrolki<Button>(this.Module).First(b => b.Text == przycisk).PerformClick();

        public void Pobierz()
        {
            // Takes the first client and sets the first date picker to 20 November 2026 before
            // loading.
            Kontrolki<ComboBox>(this.Module).First().SelectedIndex = 0;
            Kontrolki<DateTimePicker>(this.Module).First().Value = new DateTime(2026, 11, 20);
            this.Kliknij("Pobierz dane");
        }

        public List<string> Wiersze(string zakladka)
        {
            var tabs = Kontrolki<XtraTabControl>(this.Module).First();
            tabs.SelectedTabPage = tabs.TabPages.First(t => t.Text == zakladka);
            return Wiersze(Kontrolki<DataGridView>(tabs.SelectedTabPage).First());
        }

        // an analysis tab's rows as "document number|Opis"
        public List<string> Wyniki(string zakladka) => this.Wiersze(zakladka).Select(w => w.Split('|')).Select(c => c[1] + "|" + c[4]).ToList();

        /// <summary>
        /// Joins each row's FormattedValue cells with '|', so an empty cell leaves two bars
        /// together, as in '2026-10-30||GTU_12'.
        /// </summary>
        public static List<string> Wiersze(DataGridView grid) => grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.FormattedValue))).ToList();

        /// <summary>
        /// The timer stops first so it no longer handles forms while the module is disposed; the
        /// folder, database file included, goes last.
        /// </summary>
        public void Dispose()
        {
            this.timer.Dispose();
            this.Module.Dispose();
            Directory.Delete(this.Katalog, true);
        }
    }

    /// <summary>
    /// Each test holds its Okno in a using block, so folder, database and module are released even
    /// when an assertion fails.
    /// </summary>
    public class JpkAnalizerModuleTests
    {
        [Fact]
        public void Start_RibbonZKlientamiZBazy()
        {
            using (var okno = new Okno())
            {
                Assert.Equal("ABC", Kontrolki<ComboBox>(okno.Module).Single().Items.Cast<Kontrahenci>().Single().Nazwa);
            }
        }

        [Fact]
        public void PobierzDane_JedenPlik()
        {
            using (var okno = new Okno())
            {
                // Besides 11.xml the folder has inny.xml for month 12 and a JPK_FA file, yet the
                // assertions expect 11.xml to be the one loaded.
                okno.Jpk("11.xml", "11", Sprzedaz("FV/1", kody: "<DataSprzedazy>2026-10-30</DataSprzedazy><GTU_12>1</GTU_12><TP>1</TP><K_17>0.5</K_17><TypDokumentu>FP</TypDokumentu>"), Zakup("Z/1"));
                okno.Jpk("inny.xml", "12", Sprzedaz("FV/0"));
                File.WriteAllText(okno.Katalog + "/jpk/ABC/fa.xml", "<JPK><Naglowek><KodFormularza>JPK_FA</KodFormularza></Naglowek></JPK>");
                okno.Pobierz();
                Assert.Equal("11.xml", Kontrolki<TextBox>(okno.Module).Single().Text);
                // Sales net 100.5 is K_19 100 plus K_17 0.5, the date shown is DataSprzedazy
                // rather than DataWystawienia, and the codes come joined as 'GTU_12, TP, FP'; the
                // purchase shows net 10.5 and VAT 3, which is K_43 2 plus K_45 1.
                Assert.Equal(new[] { $"Sprzedaż|FV/1|F|{Nip}|2026-10-30||GTU_12, TP, FP|100.5|23", $"Zakup|Z/1|D|{Nip}|2026-11-03||MK|10.5|3" }, okno.Wiersze("JPK"));
            }
        }

        [Fact]
        public void PobierzDane_DwaPliki_WyborWDialogu()
        {
            using (var okno = new Okno())
            {
                okno.Jpk("10.xml", "10", Sprzedaz("FV/10"));
                okno.Jpk("11.xml", "11", Sprzedaz("FV/11"));
                List<string> pliki = null;
                okno.Dialog = f =>
                {
                    var grid = Kontrolki<DataGridView>(f).Single();
                    pliki = Wiersze(grid);
                    // Row 1 is 10.xml, since the dialog lists the newest month first; picking it
                    // leaves only FV/10 in the JPK grid.
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    f.DialogResult = DialogResult.OK;
                };
                okno.Pobierz();
                Assert.Equal(new[] { "11.xml", "10.xml" }, pliki.Select(p => p.Split('|')[0]));
                Assert.Equal("FV/10", okno.Wiersze("JPK").Single().Split('|')[1]);
            }
        }

        [Fact]
        public void Komunikaty_BezDanychKlientaIKatalogu()
        {
            using (var okno = new Okno())
            {
                // Both clicks come before any client is chosen and give the first two messages;
                // removing the jpk folder then gives the third on load.
                okno.Kliknij("Analiza TP");
                okno.Kliknij("Pobierz dane");
                Directory.Delete(okno.Katalog + "/jpk", true);
                okno.Pobierz();
                Assert.Equal(new[] { "Wybierz klienta, oraz pobierz dane", "Wybierz klienta", "Brak ustawionego katalogu JPK, lub brak dostępu do niego" }, okno.Komunikaty);
            }
        }

        [Fact]
        public void AnalizaNip_ZapisanaIPonownieWczytana()
        {
            using (var okno = new Okno())
            {
                // 5260250275 differs from the valid Nip only in its check digit; 'brak' gives no
                // result row while '123' on the purchase does.
                okno.Jpk("11.xml", "11", Sprzedaz("FV/1"), Sprzedaz("FV/2", "5260250275"), Sprzedaz("FV/3", "brak"), Zakup("Z/1", "123"));
                okno.Pobierz();
                okno.Kliknij("Analiza statusu NIP");
                // Two clicks still leave only the JPK tab and one analysis tab, and after the
                // second load the analysis tab shows the earlier result again.
                okno.Kliknij("Analiza statusu NIP");
                okno.Pobierz();
                Assert.Equal(2, Kontrolki<XtraTabControl>(okno.Module).Single().TabPages.Count);
                Assert.Equal(new[] { "FV/2|Niepoprawny numer NIP", "Z/1|Niepoprawny numer NIP" }, okno.Wyniki("Analiza statusu NIP"));
            }
        }

        [Theory]
        [InlineData("pl 526-025-02-74", false)]
        [InlineData("1234567890", true)]
        [InlineData("526025027", true)]
        [InlineData("DE123456789", false)]
        [InlineData(" ", false)]
        public void RegulaNip(string nip, bool blad)
        {
            // The expected errors agree with the NIP check digit: for 1234567890 the weights
            // 6,5,7,2,3,4,5,6,7 give 230, and 230 mod 11 is 10, which no digit can match; nine
            // digits fail, while a foreign prefix or a blank is not reported.
            Assert.Equal(blad, StatusNipAnalizer.CzyBlednyNip(nip));
        }

        [Fact]
        public void AnalizaDat_IBrakWynikow()
        {
            using (var okno = new Okno())
            {
                // FV/1 on the last day of November passes, FV/2 on 31 October is flagged against
                // period 11.2026, and the October purchase Z/1 gives no row.
                okno.Jpk("11.xml", "11", Sprzedaz("FV/1", data: "2026-11-30"), Sprzedaz("FV/2", data: "2026-10-31"), Zakup("Z/1", data: "2026-10-01"));
                okno.Pobierz();
                okno.Kliknij("Analiza dat sprzedaży");
                Assert.Equal(new[] { "FV/2|Data sprzedaży 31.10.2026 spoza okresu 11.2026" }, okno.Wyniki("Analiza dat sprzedaży"));
                // After rewriting 11.xml with one in-period row nothing is found, so the only
                // message box is the no-results one.
                okno.Jpk("11.xml", "11", Sprzedaz("FV/1"));
                okno.Pobierz();
                okno.Kliknij("Analiza dat sprzedaży");
                Assert.Equal(new[] { "Analiza nie wykazała żadnych wyników." }, okno.Komunikaty);
            }
        }

        [Fact]
        public void AnalizaTP()
        {
            // FV/1 is related and marked TP, FV/2 related but unmarked, FV/3 marked but unrelated;
            // FV/4 is neither and gives no row, and the purchase Z/1 is listed as related.
            using (var okno = new Okno("INSERT INTO PodmiotyPowiazane (Kontrahent, Nip, Nazwa) VALUES (1, 'PL 526-025-02-74', 'Córka');"))
            {
                okno.Jpk("11.xml", "11", Sprzedaz("FV/1", kody: "<TP>1</TP>"), Sprzedaz("FV/2"), Sprzedaz("FV/3", "7740001454", kody: "<TP>1</TP>"), Sprzedaz("FV/4", "7740001454"), Zakup("Z/1"));
                okno.Pobierz();
                okno.Kliknij("Analiza TP");
                Assert.Equal(new[] { "FV/1|Podmiot powiązany", "FV/2|Podmiot powiązany, brak oznaczenia TP", "FV/3|Oznaczenie TP, kontrahent niepowiązany", "Z/1|Podmiot powiązany" }, okno.Wyniki("Analiza TP"));
            }
        }

        [Fact]
        public void AnalizaDuplikatow_MiesiaceWsteczIAnuluj()
        {
            using (var okno = new Okno())
            {
                okno.Jpk("10.xml", "10", Sprzedaz("FV/1"));
                okno.Jpk("11.xml", "11", Sprzedaz(" fv/1 "), Sprzedaz("FV/2"), Sprzedaz("FV/2"), Sprzedaz("FV/3"), Zakup("FV/3"));
                okno.Pobierz();
                var wynik = DialogResult.OK;
                var miesiace = 1;
                okno.Dialog = f =>
                {
                    Kontrolki<NumericUpDown>(f).Single().Value = miesiace;
                    f.DialogResult = wynik;
                };
                okno.Kliknij("Analiza duplikatów");
                // With one month back 10.xml is searched too, and ' fv/1 ' matches its FV/1
                // despite case and spaces; both FV/2 rows are listed, while sales FV/3 and
                // purchase FV/3 are not duplicates.
                Assert.Equal(new[] { " fv/1 |Duplikat w pliku: 10.xml", "FV/2|Duplikat w pliku: 11.xml", "FV/2|Duplikat w pliku: 11.xml" }, okno.Wyniki("Analiza duplikatów"));
                miesiace = 0;
                okno.Kliknij("Analiza duplikatów");
                // With zero months back only the FV/2 pair in the same file remains.
                Assert.Equal(2, okno.Wyniki("Analiza duplikatów").Count);
                miesiace = 1;
                wynik = DialogResult.Cancel;
                okno.Kliknij("Analiza duplikatów");
                // Cancel keeps the earlier two-row result in the tab.
                Assert.Equal(2, okno.Wyniki("Analiza duplikatów").Count);
            }
        }

        [Fact]
        public void AnalizaStatusuVat_ZeStandInemBialejListy()
        {
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            var adres = "http://127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            var rejestr = Path.GetTempFileName();
            File.WriteAllLines(rejestr, new[] { Nip + ";A;Czynny", "7740001454;B;Zwolniony" });
            BialaLista.Program.Start(adres + "/", rejestr);
            using (var okno = new Okno($"INSERT INTO Konfiguracja (Nazwa, Wartosc) VALUES ('AdresBialejListy', '{adres}');"))
            {
                okno.Jpk("11.xml", "11", Sprzedaz("FV/1"), Sprzedaz("FV/2", "774-000-14-54"), Sprzedaz("FV/3", "1132853869"), Sprzedaz("FV/4", "123"), Zakup("Z/1", "PL7740001454"));
                okno.Pobierz();
                okno.Kliknij("Analiza statusu VAT");
                // FV/1 is Czynny and gives no row; '774-000-14-54' and 'PL7740001454' both match
                // the Zwolniony entry, the valid 1132853869 is missing from the register, and FV/4
                // with '123' gives no row.
                Assert.Equal(new[] { "FV/2|Status VAT: Zwolniony", "FV/3|Status VAT: brak w wykazie", "Z/1|Status VAT: Zwolniony" }, okno.Wyniki("Analiza statusu VAT"));
            }
        }
    }
}
