/*
 * Drives the application's main form on an STA thread against a local HTTP server script that is
 * started once for the whole fixture, checking labels, enabled states, status text and the CSV
 * files it writes. Each test gets a fresh form and a fresh temporary folder, clicks btnImportWeb
 * first so the selection controls become usable, marks countries and radios, then exports. The
 * form's buttons are pressed with PerformClick, which runs their handlers synchronously. Modal
 * boxes would block that call, so ConDialogo answers them from a UI timer.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;

namespace HD1CManager.Tests
{
    /// <summary>
    /// Drives the real form as Program does, with the download served by stubs/serve.sh on the
    /// port of UsersUrl in this project's App.config.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class FormTests
    {
        // Download order of the stand-in's stubs/users.json.
        static readonly int[] TodosLosIds = { 3100001, 7320001, 2140001, 7320002, 2620001, 7320003, 3100002, 3340001, 7320004, 2140002, 2350001, 7320005 };
        // Colombia records, then Columbia records.
        static readonly int[] IdsColombia = { 7320001, 7320003, 7320005, 7320002, 7320004 };
        // The controls that a download enables.
        static readonly string[] Seleccion = { "chkBoxPaises", "chkListRadios", "chkTodos", "chkAllRadios", "btnGrabar" };

        /// <summary>
        /// Shared by every test; the no-server test stops it and then replaces it with a new
        /// process.
        /// </summary>
        Process stub;
        frmPrincipal form;
        /// <summary>
        /// Only named in SetUp, not created; the export or the folder-dialog test creates it, and
        /// TearDown deletes it only if it exists.
        /// </summary>
        string carpeta;

        [OneTimeSetUp]
        public void IniciarStub()
        {
            // Walks up parent directories from the test output folder until one holds
            // stubs/serve.sh.
            string dir = TestContext.CurrentContext.TestDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "serve.sh")))
                dir = Path.GetDirectoryName(dir);
            // Taken from UsersUrl so the server listens on the port the form downloads from; a URL
            // on port 8080 would give 8080.
            int port = new Uri(ConfigurationManager.AppSettings["UsersUrl"]).Port;
            // The script path is quoted so a directory with spaces stays one argument to sh.
            stub = Process.Start(new ProcessStartInfo("sh", "\"" + Path.Combine(dir, "stubs", "serve.sh") + "\" " + port) { UseShellExecute = false });
            // Polls up to 100 times, 100 ms apart (about ten seconds); the first TCP connect that
            // succeeds means the server listens and setup returns.
            for (int i = 0; i < 100; i++)
            {
                try { new TcpClient("127.0.0.1", port).Close(); return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            // Reached only when all 100 connection attempts failed.
            Assert.Fail("the stand-in did not start");
        }

        [OneTimeTearDown]
        public void DetenerStub()
        {
            // The guard skips Kill on a process that has already ended, which would otherwise
            // throw.
            if (!stub.HasExited) { stub.Kill(); stub.WaitForExit(); }
        }

        [SetUp]
        public void Abrir()
        {
            // A GUID in "N" format is 32 hex digits without dashes, so no two tests share an
            // output folder.
            carpeta = Path.Combine(Path.GetTempPath(), "hd1c-" + Guid.NewGuid().ToString("N"));
            form = new frmPrincipal();
            form.Show();
        }

        [TearDown]
        public void Cerrar()
        {
            // Disposing closes the form, so the next test starts from a new one.
            form.Dispose();
            if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
        }

        T Control<T>(string name) where T : Control
        {
            // Searches nested containers too; Single fails the test if the name is missing or
            // found twice.
            return (T)form.Controls.Find(name, true).Single();
        }

        string Estado()
        {
            return Control<StatusStrip>("stBar").Items["tsEstado"].Text;
        }

        void Click(string name)
        {
            // Returns only after the click handler has finished, unless that handler opens a modal
            // box.
            Control<Button>(name).PerformClick();
        }

        // A click on a country: with CheckOnClick the item is checked, then selected.
        void MarcarPais(string pais, bool marcar = true)
        {
            CheckedListBox lista = Control<CheckedListBox>("chkBoxPaises");
            int i = lista.Items.IndexOf(pais);
            lista.SetItemChecked(i, marcar);
            // Clearing the selection first makes the assignment below always a change, so the
            // selection event fires even when this country is already selected, as when Spain is
            // unchecked right after being checked.
            lista.SelectedIndex = -1;
            lista.SelectedIndex = i;
        }

        void MarcarRadios(params string[] radios)
        {
            CheckedListBox lista = Control<CheckedListBox>("chkListRadios");
            foreach (string radio in radios)
            {
                int i = lista.Items.IndexOf(radio);
                // A missing radio fails with its name instead of throwing from SetItemChecked.
                Assert.That(i, Is.GreaterThanOrEqualTo(0), radio + " is not in the radio list");
                lista.SetItemChecked(i, true);
            }
        }

        // A sub-folder that does not exist before the export.
        string Salida => Path.Combine(carpeta, "new", "sub");

        void Exportar()
        {
            // Points at a folder two levels below one that does not exist, so the export must
            // create both.
            Control<TextBox>("txtLocationCSV").Text = Salida;
            Click("btnGrabar");
        }

        string[] Leer(string archivo)
        {
            return File.ReadAllLines(Path.Combine(Salida, archivo));
        }

        // Runs the action and answers the modal box that it opens from a timer.
        Form ConDialogo(Action accion, Action<Form> responder)
        {
            Form dialogo = null;
            // A Windows Forms timer ticks on the UI thread, inside the message loop the modal box
            // runs, so it can find the box while accion is still blocked.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // The first visible open form other than the main one is taken as the dialog.
                dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form && f.Visible);
                // Stopping before responding keeps later ticks from answering again; responder
                // must close the box so accion can return.
                if (dialogo != null) { timer.Stop(); responder(dialogo); }
            };
            timer.Start();
            accion();
            timer.Stop();
            // If accion returned without opening any box, dialogo is still null here.
            Assert.That(dialogo, Is.Not.Null, "no dialog was opened");
            return dialogo;
        }

        void AssertSeleccion(bool habilitada)
        {
            foreach (string name in Seleccion)
                Assert.That(form.Controls.Find(name, true).Single().Enabled, Is.EqualTo(habilitada), name);
        }

        // The rows after the header hold these radio IDs, in this order.
        static void AssertIds(string[] lineas, int[] ids)
        {
            // The radio ID is the only field of exactly seven digits: the row
            // "0,name,7320001,Private Call,Off,None" yields 7320001, since "0" has one digit. A
            // row with no such field, or two, fails Single.
            Assert.That(lineas.Skip(1).Select(l => l.Split(',').Where(c => c.Length == 7 && c.All(char.IsDigit)).Select(int.Parse).Single()), Is.EqualTo(ids));
        }

        [Test]
        public void StartFillsCountriesAndFolderAndKeepsSelectionDisabled()
        {
            CheckedListBox paises = Control<CheckedListBox>("chkBoxPaises");
            // Countries are filled in sorted order, so the first and last are known.
            Assert.That(paises.Items[0], Is.EqualTo("Afghanistan"));
            Assert.That(paises.Items[paises.Items.Count - 1], Is.EqualTo("Zimbabwe"));
            Assert.That(Control<TextBox>("txtLocationCSV").Text, Is.EqualTo(Environment.GetFolderPath(Environment.SpecialFolder.Personal)));
            AssertSeleccion(false);
        }

        [Test]
        public void DownloadShowsTotalAndEnablesSelection()
        {
            Click("btnImportWeb");

            // Twelve, the number of records in the served list.
            Assert.That(Control<Label>("lblCantidad").Text, Is.EqualTo(TodosLosIds.Length.ToString()));
            Assert.That(Estado(), Is.EqualTo("DOWNLOAD COMPLETED - SELECT COUNTRY AND RADIOS"));
            AssertSeleccion(true);
            Assert.That(Control<Button>("btnImportWeb").Enabled, Is.False);
        }

        [Test]
        public void DownloadWithNoServerShowsTheErrorAndKeepsSelectionDisabled()
        {
            // With the server stopped the connection is refused; the message is read from the
            // box's private msgbox_text field, and finally restarts the server for the tests after
            // this one.
            DetenerStub();
            try
            {
                Form caja = ConDialogo(() => Click("btnImportWeb"), f => f.Close());
                string texto = (string)caja.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(caja);
                Assert.That(texto, Does.Contain("refused").IgnoreCase);
                AssertSeleccion(false);
                Assert.That(Control<Button>("btnImportWeb").Enabled, Is.True);
            }
            finally
            {
                IniciarStub();
            }
        }

        [Test]
        public void CountAddsCheckedCountriesWithColumbiaAndAllShowsTotal()
        {
            Click("btnImportWeb");
            Label seleccion = Control<Label>("lblTotSelected");

            MarcarPais("Colombia");
            // Colombia counts three records, and the two spelled Columbia are added, giving 5.
            Assert.That(seleccion.Text, Is.EqualTo("5"), "Colombia plus Columbia");
            MarcarPais("Spain");
            // Spain adds its two records: 5 + 2 = 7.
            Assert.That(seleccion.Text, Is.EqualTo("7"));

            // Checking all countries shows all 12 and disables the country list; unchecking it
            // brings back the checked countries' count of 7.
            Control<CheckBox>("chkTodos").Checked = true;
            Assert.That(seleccion.Text, Is.EqualTo(TodosLosIds.Length.ToString()));
            Assert.That(Control<CheckedListBox>("chkBoxPaises").Enabled, Is.False);

            Control<CheckBox>("chkTodos").Checked = false;
            Assert.That(seleccion.Text, Is.EqualTo("7"));
            Assert.That(Control<CheckedListBox>("chkBoxPaises").Enabled, Is.True);

            MarcarPais("Spain", false);
            // Removing Spain's two records: 7 - 2 = 5.
            Assert.That(seleccion.Text, Is.EqualTo("5"));
        }

        [Test]
        public void ChangeShowsTheFolderPickedInTheDialog()
        {
            Directory.CreateDirectory(carpeta);
            // The private CSVFolder dialog is preset through reflection, so accepting it returns
            // this folder, which was created just above.
            FolderBrowserDialog dialogo = (FolderBrowserDialog)typeof(frmPrincipal).GetField("CSVFolder", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            dialogo.SelectedPath = carpeta;

            // Pressing the dialog's AcceptButton answers it with OK.
            ConDialogo(() => Click("btnLocation"), f => f.AcceptButton.PerformClick());

            Assert.That(Control<TextBox>("txtLocationCSV").Text, Is.EqualTo(carpeta));
        }

        [Test]
        public void ExportWritesEachCheckedRadioForCheckedCountries()
        {
            // File name, header, first Colombia row, and the number of the first row (-1: none).
            var formatos = new[]
            {
                new { Archivo = "Contactos_Ailunce_HD1_By_SELMEVIK.csv", Cabecera = "Call Type,Contacts Alias,City,Province,Country,Call ID", Fila = "Private Call,HK3AAA Carlos Perez,Bogota,Cundinamarca,Colombia,7320001", Numero = -1 },
                new { Archivo = "Contactos_Retevis_RT52_By_SELMEVIK.csv", Cabecera = "Id,Name,Call Type,Call Alert,Call Sign,City,Province,Country,Remarks", Fila = "7320001,Carlos Perez,1,0,HK3AAA,Bogota,Cundinamarca,Colombia,1", Numero = -1 },
                new { Archivo = "Contactos_Retevis_RT3S_RT90_RT84_RT82_By_SELMEVIK.csv", Cabecera = "Radio ID,CallSign,Name,Nickname,City,State,Country", Fila = "7320001,HK3AAA,Carlos Perez,,Bogota,Cundinamarca,Colombia", Numero = -1 },
                new { Archivo = "Contactos_AnyTone_By_SELMEVIK.csv", Cabecera = "No.,Radio ID,Callsign,Name,City,State,Country,Remarks,Call Type,Call Alert", Fila = "1,7320001,HK3AAA,Carlos Perez,Bogota,Cundinamarca,Colombia,HD1,0,0,", Numero = 1 },
                new { Archivo = "Contactos_GD-77_By_SELMEVIK.csv", Cabecera = "Radio ID,Callsign,Name,NickName,City,State,Country,Remarks<br/>", Fila = "7320001,HK3AAA,Carlos Perez,,Bogota,Cundinamarca,Colombia,<br/>", Numero = -1 },
                new { Archivo = "Contactos_TYT_By_SELMEVIK.csv", Cabecera = "Radio ID,Callsign,Name,NickName,City,State,Country,,,,,,", Fila = "7320001,HK3AAA,Carlos Perez,,Bogota,Cundinamarca,Colombia,,,,,,", Numero = -1 },
                new { Archivo = "Contactos_Baofeng_DM-1701_By_SELMEVIK.csv", Cabecera = "Radio ID,Callsign,Name,NickName,City,State,Country,;", Fila = "7320001,HK3AAA,Carlos Perez,,Bogota,Cundinamarca,Colombia,DMR", Numero = -1 },
                new { Archivo = "Contactos_Baofeng_DM-860_By_SELMEVIK.csv", Cabecera = "Number,Name,Call ID,Type,Ring Style,Call Receive Tone", Fila = "0,Carlos Perez,7320001,Private Call,Off,None", Numero = 0 },
                new { Archivo = "Contactos_BTECH_DMR-6X2_By_SELMEVIK.csv", Cabecera = "No.,Radio ID,Callsign,Name,City,State,Country,Remarks,Call Type,Call Alert", Fila = "1,7320001,HK3AAA,Carlos Perez,Bogota,Cundinamarca,Colombia,HD1,Private Call,None", Numero = 1 },
                new { Archivo = "Contactos_Motorola_By_SELMEVIK.csv", Cabecera = "Name,radio_id", Fila = "HK3AAA Carlos,7320001", Numero = -1 },
            };
            Click("btnImportWeb");
            // Every radio in the list is checked, so one file per format is written for Colombia.
            MarcarRadios(Control<CheckedListBox>("chkListRadios").Items.Cast<string>().ToArray());
            MarcarPais("Colombia");

            Exportar();

            // Each file is checked for its header, its first Colombia row and the ID order;
            // numbered formats must count up by one from their start, 1 giving 1 to 5 and 0 giving
            // 0 to 4.
            foreach (var f in formatos)
            {
                string[] lineas = Leer(f.Archivo);
                Assert.That(lineas[0], Is.EqualTo(f.Cabecera), f.Archivo);
                Assert.That(lineas[1], Is.EqualTo(f.Fila), f.Archivo);
                AssertIds(lineas, IdsColombia);
                if (f.Numero >= 0)
                    Assert.That(lineas.Skip(1).Select(l => int.Parse(l.Split(',')[0])), Is.EqualTo(Enumerable.Range(f.Numero, IdsColombia.Length)), f.Archivo);
            }
            // After the export the status reads finished, saving is disabled and downloading is
            // enabled again.
            Assert.That(Estado(), Is.EqualTo("FINISHED PROCESS"));
            Assert.That(Control<Button>("btnGrabar").Enabled, Is.False);
            Assert.That(Control<Button>("btnImportWeb").Enabled, Is.True);

            // A country with no records gives a header only.
            Click("btnImportWeb");
            // No radio is re-checked after this second download, so the file list depends on the
            // checks from the first export; a country with no records leaves each file with its
            // header only.
            MarcarPais("Colombia", false);
            MarcarPais("Zimbabwe");
            Exportar();
            foreach (var f in formatos)
                Assert.That(Leer(f.Archivo), Is.EqualTo(new[] { f.Cabecera }), f.Archivo);
        }

        [Test]
        public void ExportWithAllRadiosWritesNineFilesOfEveryRecord()
        {
            Click("btnImportWeb");
            MarcarRadios("Motorola DGP-6150+");
            // With all radios on, the radio list is disabled and the one radio checked in it is
            // ignored: nine files are written, none named for that radio.
            Control<CheckBox>("chkAllRadios").Checked = true;
            Assert.That(Control<CheckedListBox>("chkListRadios").Enabled, Is.False);
            Control<CheckBox>("chkTodos").Checked = true;

            Exportar();

            string[] archivos = Directory.GetFiles(Salida).Select(Path.GetFileName).ToArray();
            // Every one of the nine files holds all 12 records in download order.
            Assert.That(archivos, Has.Length.EqualTo(9));
            Assert.That(archivos, Has.None.Contains("Motorola"));
            foreach (string archivo in archivos)
                AssertIds(Leer(archivo), TodosLosIds);
        }

        [Test]
        public void MotorolaWithAllCountriesWritesOneRowPerRecord()
        {
            Click("btnImportWeb");
            MarcarRadios("Motorola DGP-6150+");
            Control<CheckBox>("chkTodos").Checked = true;

            Exportar();

            // One header, then one row per record in download order, each naming callsign and
            // first name beside the radio ID.
            Assert.That(Leer("Contactos_Motorola_By_SELMEVIK.csv"), Is.EqualTo(new[]
            {
                "Name,radio_id", "K1ABC John,3100001", "HK3AAA Carlos,7320001", "EA1AAA Luis,2140001", "HK4BBB Ana,7320002",
                "DL1AAA Hans,2620001", "HK5CCC Jorge,7320003", "W2XYZ Mary,3100002", "XE1AAA Pedro,3340001",
                "HK6DDD Luz,7320004", "EA4BBB Elena,2140002", "G4AAA Peter,2350001", "HK7EEE Sofia,7320005",
            }));
        }
    }
}
