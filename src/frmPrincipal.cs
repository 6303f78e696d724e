/*
 * Downloads a user list as JSON from the URL in the UsersUrl app setting, lets the user pick
 * countries and radio formats, and writes one CSV contact file per chosen format into the folder
 * shown in txtLocationCSV. The downloaded list is kept in the static field ul, which every export
 * method and both record counters read, so the country list, the radio list, both ALL boxes and
 * the export button stay disabled until BtnImportWeb_Click has filled it. BtnGrabar_Click picks
 * Grabar_Contactos_* methods by matching the radio list's item text. Each of those writes either
 * all records or, for each checked country in list order, the records whose country text equals it
 * exactly, adding the records marked "Columbia" right after those for "Colombia". After an export
 * the download button is enabled again and export stays disabled until the next download.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace HD1CManager
{
    public partial class frmPrincipal : Form
    {
        /// <summary>
        /// Shared by the whole process rather than held per form instance; it is null until the
        /// first successful download and is replaced by each later successful one.
        /// </summary>
        private static UserList ul;

        /// <summary>
        /// Only builds the controls from the designer code; the country list and default folder are
        /// filled later, in FrmPrincipal_Load.
        /// </summary>
        public frmPrincipal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads and writes the same static list, so assigning it from elsewhere in the assembly
        /// changes what every export and count on this form works from.
        /// </summary>
        internal static UserList Ul { get => ul; set => ul = value; }

        /// <summary>
        /// Runs once when the form loads; the controls that use ul are still disabled at this
        /// point, so nothing here touches the downloaded data.
        /// </summary>
        private void FrmPrincipal_Load(object sender, EventArgs e)
        {
            // Must run before any count or export, because those walk chkBoxPaises.Items and
            // compare each item's text with record countries.
            cargarPaises();

            // SpecialFolder.Personal is the user's documents folder, which matches the note shown
            // in label1; btnLocation_Click or typing into the box can change it before an export.
            txtLocationCSV.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// Fills chkBoxPaises with fixed country names. Each entry's text is what the exports and
        /// Recalcular_Cantidad compare, with an exact and case-sensitive Equals, against each
        /// record's country field, so an entry that differs from the downloaded text by any
        /// character selects no records. The order of the entries is also the order in which the
        /// country groups appear in a filtered export file.
        /// </summary>
        private void cargarPaises()
        {
            //Llenando Array de Paises.
            chkBoxPaises.Items.Add("Afghanistan");
            chkBoxPaises.Items.Add("Albania");
            chkBoxPaises.Items.Add("Algeria");
            chkBoxPaises.Items.Add("American Samoa");
            chkBoxPaises.Items.Add("Andorra");
            chkBoxPaises.Items.Add("Angola");
            chkBoxPaises.Items.Add("Anguilla");
            chkBoxPaises.Items.Add("Antigua and Barbuda");
            chkBoxPaises.Items.Add("Argentina Republic");
            chkBoxPaises.Items.Add("Armenia");
            chkBoxPaises.Items.Add("Aruba");
            chkBoxPaises.Items.Add("Australia");
            chkBoxPaises.Items.Add("Austria");
            chkBoxPaises.Items.Add("Azerbaijan");
            chkBoxPaises.Items.Add("Bahamas");
            chkBoxPaises.Items.Add("Bahrain");
            chkBoxPaises.Items.Add("Bangladesh");
            chkBoxPaises.Items.Add("Barbados");
            chkBoxPaises.Items.Add("Belarus");
            chkBoxPaises.Items.Add("Belgium");
            chkBoxPaises.Items.Add("Belize");
            chkBoxPaises.Items.Add("Benin");
            chkBoxPaises.Items.Add("Bermuda");
            chkBoxPaises.Items.Add("Bhutan");
            chkBoxPaises.Items.Add("Bolivia");
            chkBoxPaises.Items.Add("Bosnia And Herzegovin");
            chkBoxPaises.Items.Add("Botswana");
            chkBoxPaises.Items.Add("Brazil");
            chkBoxPaises.Items.Add("British Virgin Islands");
            chkBoxPaises.Items.Add("Brunei Darussalam");
            chkBoxPaises.Items.Add("Bulgaria");
            chkBoxPaises.Items.Add("Burkina Faso");
            chkBoxPaises.Items.Add("Burma");
            chkBoxPaises.Items.Add("Burundi");
            chkBoxPaises.Items.Add("Cambodia");
            chkBoxPaises.Items.Add("Canada");
            chkBoxPaises.Items.Add("Cayman Islands");
            chkBoxPaises.Items.Add("Chile");
            chkBoxPaises.Items.Add("China");
            // When this entry is checked, every export also writes the records whose country reads
            // "Columbia" right after these, and Recalcular_Cantidad counts them as well; those
            // steps match on this exact text, so renaming the entry drops them.
            chkBoxPaises.Items.Add("Colombia");
            chkBoxPaises.Items.Add("Comoros");
            chkBoxPaises.Items.Add("Congo, Dem. Rep.");
            chkBoxPaises.Items.Add("Cook Islands");
            chkBoxPaises.Items.Add("Corsica");
            chkBoxPaises.Items.Add("Costa Rica");
            chkBoxPaises.Items.Add("Croatia");
            chkBoxPaises.Items.Add("Cuba");
            chkBoxPaises.Items.Add("Cyprus");
            chkBoxPaises.Items.Add("Czech Republic");
            chkBoxPaises.Items.Add("Denmark");
            chkBoxPaises.Items.Add("Djibouti");
            chkBoxPaises.Items.Add("Dominica");
            chkBoxPaises.Items.Add("Dominican Republic");
            chkBoxPaises.Items.Add("Ecuador");
            chkBoxPaises.Items.Add("Egypt");
            chkBoxPaises.Items.Add("El Salvador");
            chkBoxPaises.Items.Add("Eritrea");
            chkBoxPaises.Items.Add("Estonia");
            chkBoxPaises.Items.Add("Ethiopia");
            chkBoxPaises.Items.Add("Faroe Islands");
            chkBoxPaises.Items.Add("Fiji");
            chkBoxPaises.Items.Add("Finland");
            chkBoxPaises.Items.Add("France");
            chkBoxPaises.Items.Add("French Guiana");
            chkBoxPaises.Items.Add("French Polynesia");
            chkBoxPaises.Items.Add("Gambia");
            chkBoxPaises.Items.Add("Georgia");
            chkBoxPaises.Items.Add("Germany");
            chkBoxPaises.Items.Add("Gibraltar");
            chkBoxPaises.Items.Add("Greece");
            chkBoxPaises.Items.Add("Greenland");
            chkBoxPaises.Items.Add("Grenada");
            chkBoxPaises.Items.Add("Guam");
            chkBoxPaises.Items.Add("Guatemala");
            chkBoxPaises.Items.Add("Guinea");
            chkBoxPaises.Items.Add("Guinea-Bissau");
            chkBoxPaises.Items.Add("Guyana");
            chkBoxPaises.Items.Add("Haiti");
            chkBoxPaises.Items.Add("Honduras");
            chkBoxPaises.Items.Add("Hong Kong");
            chkBoxPaises.Items.Add("Hungary");
            chkBoxPaises.Items.Add("Iceland");
            chkBoxPaises.Items.Add("India");
            chkBoxPaises.Items.Add("Indonesia");
            chkBoxPaises.Items.Add("Iran");
            chkBoxPaises.Items.Add("Iraq");
            chkBoxPaises.Items.Add("Ireland");
            chkBoxPaises.Items.Add("Israel");
            chkBoxPaises.Items.Add("Italy");
            chkBoxPaises.Items.Add("Ivory Coast");
            chkBoxPaises.Items.Add("Jamaica");
            chkBoxPaises.Items.Add("Japan");
            chkBoxPaises.Items.Add("Jordan");
            chkBoxPaises.Items.Add("Kazakhstan");
            chkBoxPaises.Items.Add("Kenya");
            chkBoxPaises.Items.Add("Kiribati");
            chkBoxPaises.Items.Add("Korea S, Republic of");
            chkBoxPaises.Items.Add("Kuwait");
            chkBoxPaises.Items.Add("Kyrgyzstan");
            chkBoxPaises.Items.Add("Laos P.D.R.");
            chkBoxPaises.Items.Add("Latvia");
            chkBoxPaises.Items.Add("Lebanon");
            chkBoxPaises.Items.Add("Lesotho");
            chkBoxPaises.Items.Add("Liberia");
            chkBoxPaises.Items.Add("Libya");
            chkBoxPaises.Items.Add("Liechtenstein");
            chkBoxPaises.Items.Add("Lithuania");
            chkBoxPaises.Items.Add("Luxembourg");
            chkBoxPaises.Items.Add("Macao, China");
            chkBoxPaises.Items.Add("Macedonia");
            chkBoxPaises.Items.Add("Madagascar");
            chkBoxPaises.Items.Add("Malawi");
            chkBoxPaises.Items.Add("Malaysia");
            chkBoxPaises.Items.Add("Maldives");
            chkBoxPaises.Items.Add("Mali");
            chkBoxPaises.Items.Add("Malta");
            chkBoxPaises.Items.Add("Mauritania");
            chkBoxPaises.Items.Add("Mauritius");
            chkBoxPaises.Items.Add("Mexico");
            chkBoxPaises.Items.Add("Micronesia");
            chkBoxPaises.Items.Add("Moldova");
            chkBoxPaises.Items.Add("Monaco");
            chkBoxPaises.Items.Add("Mongolia");
            chkBoxPaises.Items.Add("Montenegro");
            chkBoxPaises.Items.Add("Montserrat");
            chkBoxPaises.Items.Add("Morocco");
            chkBoxPaises.Items.Add("Mozambique");
            chkBoxPaises.Items.Add("Namibia");
            chkBoxPaises.Items.Add("Nepal");
            chkBoxPaises.Items.Add("Netherlands");
            chkBoxPaises.Items.Add("Netherlands Antilles");
            chkBoxPaises.Items.Add("New Caledonia");
            chkBoxPaises.Items.Add("New Zealand");
            chkBoxPaises.Items.Add("Nicaragua");
            chkBoxPaises.Items.Add("Niger");
            chkBoxPaises.Items.Add("Norway");
            chkBoxPaises.Items.Add("Oman");
            chkBoxPaises.Items.Add("Pakistan");
            chkBoxPaises.Items.Add("Panama");
            chkBoxPaises.Items.Add("Papua New Guinea");
            chkBoxPaises.Items.Add("Paraguay");
            chkBoxPaises.Items.Add("Peru");
            chkBoxPaises.Items.Add("Philippines");
            chkBoxPaises.Items.Add("Poland");
            chkBoxPaises.Items.Add("Portugal");
            chkBoxPaises.Items.Add("Puerto Rico");
            chkBoxPaises.Items.Add("Qatar");
            chkBoxPaises.Items.Add("Reunion");
            chkBoxPaises.Items.Add("Romania");
            chkBoxPaises.Items.Add("Russia");
            chkBoxPaises.Items.Add("Rwanda");
            chkBoxPaises.Items.Add("Saint Kitts and Nevis");
            chkBoxPaises.Items.Add("Saint Lucia");
            chkBoxPaises.Items.Add("San Marino");
            chkBoxPaises.Items.Add("Samoa");
            chkBoxPaises.Items.Add("Satellite Networks");
            chkBoxPaises.Items.Add("Saudi Arabia");
            chkBoxPaises.Items.Add("Senegal");
            chkBoxPaises.Items.Add("Serbia");
            chkBoxPaises.Items.Add("Seychelles");
            chkBoxPaises.Items.Add("Sierra Leone");
            chkBoxPaises.Items.Add("Singapore");
            chkBoxPaises.Items.Add("Slovakia");
            chkBoxPaises.Items.Add("Slovenia");
            chkBoxPaises.Items.Add("Solomon Islands");
            chkBoxPaises.Items.Add("Somalia");
            chkBoxPaises.Items.Add("South Africa");
            chkBoxPaises.Items.Add("Spain");
            chkBoxPaises.Items.Add("Sri Lanka");
            chkBoxPaises.Items.Add("St. Pierre and Miquelon");
            chkBoxPaises.Items.Add("St. Vincent and Gren.");
            chkBoxPaises.Items.Add("Sudan");
            chkBoxPaises.Items.Add("Suriname");
            chkBoxPaises.Items.Add("Swaziland");
            chkBoxPaises.Items.Add("Sweden");
            chkBoxPaises.Items.Add("Switzerland");
            chkBoxPaises.Items.Add("Syrian Arab Republic");
            chkBoxPaises.Items.Add("Taiwan");
            chkBoxPaises.Items.Add("Tajikistan");
            chkBoxPaises.Items.Add("Tanzania");
            chkBoxPaises.Items.Add("Thailand");
            chkBoxPaises.Items.Add("Timor-Leste");
            chkBoxPaises.Items.Add("Togo");
            chkBoxPaises.Items.Add("Tonga");
            chkBoxPaises.Items.Add("Trinidad and Tobago");
            chkBoxPaises.Items.Add("Tunisia");
            chkBoxPaises.Items.Add("Turkey");
            chkBoxPaises.Items.Add("Turkmenistan");
            chkBoxPaises.Items.Add("Uganda");
            chkBoxPaises.Items.Add("Ukraine");
            chkBoxPaises.Items.Add("United Arab Emirates");
            chkBoxPaises.Items.Add("United Kingdom");
            chkBoxPaises.Items.Add("United States");
            chkBoxPaises.Items.Add("Uruguay");
            chkBoxPaises.Items.Add("Uzbekistan");
            chkBoxPaises.Items.Add("Vanuatu");
            chkBoxPaises.Items.Add("Venezuela");
            chkBoxPaises.Items.Add("Viet Nam");
            chkBoxPaises.Items.Add("Virgin Islands, U.S.");
            chkBoxPaises.Items.Add("Yemen");
            chkBoxPaises.Items.Add("Zambia");
            chkBoxPaises.Items.Add("Zimbabwe");
        }

        /// <summary>
        /// Downloads and parses the user list, then unlocks the selection controls. Any exception
        /// in the try block, such as a network error, a missing UsersUrl setting or malformed JSON,
        /// is shown as a message box, and the controls stay as they were with the status still
        /// reading DOWNLOADING.
        /// </summary>
        private void BtnImportWeb_Click(object sender, EventArgs e)
        {
            try
            {
                // The WebClient is disposed when the block ends, whether the download succeeds or
                // throws.
                using (WebClient wc = new WebClient())
                {
                    // DownloadString below runs synchronously on the UI thread, so the form does
                    // not respond to input until the whole response has arrived.
                    tsEstado.Text = "DOWNLOADING";
                    // These ServicePointManager settings are process-wide and must be set before
                    // the request is made; assigning Tls12 replaces whatever protocol set was
                    // enabled before rather than adding to it.
                    System.Net.ServicePointManager.Expect100Continue = true;
                    System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                    // The whole response is read into one string and deserialized into UserList in
                    // one step; its users list is what every later count and export iterates.
                    ul = JsonConvert.DeserializeObject<UserList>(wc.DownloadString(ConfigurationManager.AppSettings["UsersUrl"]));
                    tsEstado.Text = "DOWNLOAD COMPLETED - SELECT COUNTRY AND RADIOS";
                    // Enabling these only after ul has been assigned keeps the handlers that read
                    // ul.users from running while it is still null.
                    chkAllRadios.Enabled = true;
                    chkBoxPaises.Enabled = true;
                    chkListRadios.Enabled = true;
                    chkTodos.Enabled = true;
                    btnGrabar.Enabled = true;
                    // Download is locked until an export finishes, so ul cannot be swapped while a
                    // selection is being made.
                    btnImportWeb.Enabled = false;
                    // Shows the total number of downloaded records; chkTodos_CheckedChanged_1
                    // shows the same count in lblTotSelected when ALL countries is checked.
                    lblCantidad.Text = ul.users.Count.ToString();
                }
            }
            catch (Exception ex) { System.Windows.Forms.MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Writes the export whose rows carry a running number in the first column, starting at 1.
        /// With the ALL country box checked it writes every downloaded record in list order;
        /// otherwise it walks the checked countries in list order, so with nothing checked the file
        /// holds only the header. A record with radio_id 1234567, callsign CALL1, name First Last
        /// and remarks R becomes "1,1234567,CALL1,First Last,City,State,Country,R,0,0,".
        /// </summary>
        private void Grabar_Contactos_AnyTone()
        {
            // The folder text is trimmed and joined to a fixed file name with a backslash, so "
            // D:\Out " gives a file directly under D:\Out; an empty box gives a path starting with
            // a backslash, which is the root of the current drive.
            string strRutaCompleta = txtLocationCSV.Text.Trim()+"\\Contactos_AnyTone_By_SELMEVIK.csv";

            // DirectoryInfo.Create also creates missing parent folders, so a folder typed into the
            // box that does not exist yet is made before the stream opens; the stream below uses
            // FileMode.Create, so an earlier file of the same name is overwritten.
            FileInfo fileInfo = new FileInfo(strRutaCompleta);
            if (!fileInfo.Directory.Exists)
                fileInfo.Directory.Create();

            using FileStream fileStream = new FileStream(strRutaCompleta, FileMode.Create, FileAccess.Write);

            using StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8);

            string strLinea = "";

            // Ten column names; the data rows below add an eleventh, empty field through their
            // trailing comma.
            writer.WriteLine("No.,Radio ID,Callsign,Name,City,State,Country,Remarks,Call Type,Call Alert");

            // The number is shared by every branch and never reset, so rows from successive
            // countries and the extra Columbia rows continue one sequence: two matches for the
            // first checked country and one for the second are numbered 1, 2 and 3.
            int contador = 1;
            tsEstado.Text = "GENERATING ANYTONE FILE";

            // ALL overrides the country list: any countries still checked are ignored entirely
            // while it is checked.
            if (chkTodos.Checked)
            {
                // Records are written in the order they appear in the downloaded list, without
                // sorting or removing duplicates.
                foreach (User Paises in ul.users)
                {
                    strLinea =  contador + ",";
                    strLinea = strLinea + Paises.radio_id + ",";
                    strLinea = strLinea + Paises.callsign + ",";
                    // First name and surname are joined with a single space into the one Name
                    // column.
                    strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                    strLinea = strLinea + Paises.city + ",";
                    strLinea = strLinea + Paises.state + ",";
                    strLinea = strLinea + Paises.country + ",";
                    strLinea = strLinea + Paises.remarks + ",";
                    // This "0" and the one added on the next line fill the Call Type and Call
                    // Alert columns, and the row ends with a trailing comma.
                    strLinea = strLinea + "0" + ",";
                    writer.WriteLine(strLinea + "0" + ",");

                    contador++;
                }
            }
            else
            {
                // encontrado and strEspecial mark the one country that needs a second query; they
                // are set for that country and cleared right after its extra pass.
                int encontrado = 0 ;
                string strEspecial = "";

                // Walks the items by index rather than CheckedItems so the output follows the list
                // order from cargarPaises.
                for (int i = 0; i < chkBoxPaises.Items.Count; i++)
                {
                    // GetItemChecked reads the check state even though the list is disabled, so
                    // checks made before ALL was ticked still count once ALL is cleared.
                    if (chkBoxPaises.GetItemChecked(i))
                    {
                        // Only the exact text Colombia switches on the extra pass for records
                        // spelled Columbia.
                        if (chkBoxPaises.Items[i].ToString() == "Colombia") { encontrado = 1; strEspecial = "Columbia"; };
                        
                        // The query is deferred and runs when the foreach enumerates it, scanning
                        // all of ul.users once per checked country.
                        IEnumerable<User> PaisesE =
                        from Paises in ul.users
                        where Paises.country.Equals(chkBoxPaises.Items[i].ToString())
                        select Paises;

                        // Countries with no matching records write nothing and leave the row
                        // number unchanged.
                        foreach (User Paises in PaisesE)
                        {
                            strLinea = contador + ",";
                            strLinea = strLinea + Paises.radio_id + ",";
                            strLinea = strLinea + Paises.callsign + ",";
                            strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                            strLinea = strLinea + Paises.city + ",";
                            strLinea = strLinea + Paises.state + ",";
                            strLinea = strLinea + Paises.country + ",";
                            strLinea = strLinea + Paises.remarks + ",";
                            strLinea = strLinea + "0" + ",";
                            writer.WriteLine(strLinea + "0" + ",");
                            contador++;
                        }
                        // The Columbia records follow the Colombia ones directly and continue the
                        // same numbering.
                        if (encontrado == 1)
                        {
                            IEnumerable<User> PaisesEsp =
                            from Paises in ul.users
                            where Paises.country.Equals(strEspecial)
                            select Paises;

                            foreach (User Paises in PaisesEsp)
                            {
                                strLinea = contador + ",";
                                strLinea = strLinea + Paises.radio_id + ",";
                                strLinea = strLinea + Paises.callsign + ",";
                                strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                                strLinea = strLinea + Paises.city + ",";
                                strLinea = strLinea + Paises.state + ",";
                                strLinea = strLinea + Paises.country + ",";
                                strLinea = strLinea + Paises.remarks + ",";
                                strLinea = strLinea + "0" + ",";
                                writer.WriteLine(strLinea + "0" + ",");

                                contador++;
                            }

                            // Cleared so that no later checked country repeats the Columbia pass.
                            encontrado = 0;
                            strEspecial = "";
                        }
                    }
                }
            }

            // Closing the writer flushes its buffered text into the stream. Without it the end of
            // the file would not be written. The using declarations above also close both when a
            // row throws.
            writer.Close();
            fileStream.Close();

        }

        /// <summary>
        /// Writes seven-column rows with no row number and an always-empty Nickname column; the
        /// records are chosen by the same ALL, checked-country and Columbia rules as
        /// Grabar_Contactos_AnyTone. Example row: "1234567,CALL1,First Last,,City,State,Country",
        /// with no trailing comma because country is the last field.
        /// </summary>
        private void Grabar_Contactos_RT3S()
        {
            // The file name is fixed per export, so running the same export twice into one folder
            // replaces the earlier file.
            string strRutaCompleta = txtLocationCSV.Text.Trim() + "\\Contactos_Retevis_RT3S_RT90_RT84_RT82_By_SELMEVIK.csv";

            FileInfo fileInfo = new FileInfo(strRutaCompleta);
            if (!fileInfo.Directory.Exists)
                fileInfo.Directory.Create();

            using FileStream fileStream = new FileStream(strRutaCompleta, FileMode.Create, FileAccess.Write);

            using StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8);

            string strLinea = "";

            // The header and each row both have seven fields, so the columns line up one to one.
            writer.WriteLine("Radio ID,CallSign,Name,Nickname,City,State,Country");

            tsEstado.Text = "GENERATING RETEVIS FILE";

            // Unlike the numbered exports, no counter is kept, so the order of records is the only
            // sequence in the file.
            if (chkTodos.Checked)
            {
                foreach (User Paises in ul.users)
                {
                    strLinea = Paises.radio_id + ",";
                    strLinea = strLinea + Paises.callsign + ",";
                    strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                    // The empty string fills the Nickname column, which shows up as the double
                    // comma after the name.
                    strLinea = strLinea + "" + ",";
                    strLinea = strLinea + Paises.city + ",";
                    strLinea = strLinea + Paises.state + ",";
                    strLinea = strLinea + Paises.country;

                    writer.WriteLine(strLinea);
                }
            }
            else
            {
                int encontrado = 0;
                string strEspecial = "";

                for (int i = 0; i < chkBoxPaises.Items.Count; i++)
                {
                    if (chkBoxPaises.GetItemChecked(i))
                    {
                        // The Colombia check runs before the query so the Columbia pass can follow
                        // right after this country's own rows.
                        if (chkBoxPaises.Items[i].ToString() == "Colombia") { encontrado = 1; strEspecial = "Columbia"; };

                        IEnumerable<User> PaisesE =
                        from Paises in ul.users
                        where Paises.country.Equals(chkBoxPaises.Items[i].ToString())
                        select Paises;

                        // Each matching record produces exactly one line; a country with no
                        // matches adds no lines.
                        foreach (User Paises in PaisesE)
                        {
                            strLinea = Paises.radio_id + ",";
                            strLinea = strLinea + Paises.callsign + ",";
                            strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                            strLinea = strLinea + "" + ",";
                            strLinea = strLinea + Paises.city + ",";
                            strLinea = strLinea + Paises.state + ",";
                            strLinea = strLinea + Paises.country;

                            writer.WriteLine(strLinea);
                        }
                        // Adds the records spelled Columbia after the Colombia ones in the same
                        // file.
                        if (encontrado == 1)
                        {
                            IEnumerable<User> PaisesEsp =
                            from Paises in ul.users
                            where Paises.country.Equals(strEspecial)
                            select Paises;

                            foreach (User Paises in PaisesEsp)
                            {
                                strLinea = Paises.radio_id + ",";
                                strLinea = strLinea + Paises.callsign + ",";
                                strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                                strLinea = strLinea + "" + ",";
                                strLinea = strLinea + Paises.city + ",";
                                strLinea = strLinea + Paises.state + ",";
                                strLinea = strLinea + Paises.country;

                                writer.WriteLine(strLinea);
                            }
                            // Reset before the next checked item so the extra pass runs once per
                            // export.
                            encontrado = 0;
                            strEspecial = "";
                        }
                    }
                }
            }
            // Closing the writer first flushes its buffered rows into the stream; the using
            // declarations also dispose both when the method ends or throws.
            writer.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Writes rows led by the radio ID with the full name second and the callsign fifth,
        /// filling Call Type with 1, Call Alert with 0 and Remarks with 1 rather than the record's
        /// own remarks. Example: "1234567,First Last,1,0,CALL1,City,State,Country,1".
        /// </summary>
        private void Grabar_Contactos_RT52()
        {
            // A separate fixed file name keeps this export from overwriting the files written by
            // the other formats in the same run.
            string strRutaCompleta = txtLocationCSV.Text.Trim() + "\\Contactos_Retevis_RT52_By_SELMEVIK.csv";

            FileInfo fileInfo = new FileInfo(strRutaCompleta);
            if (!fileInfo.Directory.Exists)
                fileInfo.Directory.Create();

            using FileStream fileStream = new FileStream(strRutaCompleta, FileMode.Create, FileAccess.Write);

            using StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8);

            string strLinea = "";

            // Nine column names; each row below also has nine fields.
            writer.WriteLine("Id,Name,Call Type,Call Alert,Call Sign,City,Province,Country,Remarks");

            tsEstado.Text = "GENERATING RETEVIS RT52 FILE";

            // ALL writes every record regardless of country, including records whose country
            // matches no entry in the country list.
            if (chkTodos.Checked)
            {
                foreach (User Paises in ul.users)
                {
                    strLinea = Paises.radio_id + ",";
                    strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                    // Together with the next line this builds the fixed ",1,0," segment between
                    // the name and the callsign.
                    strLinea = strLinea + "1";
                    strLinea = strLinea + ",0,";
                    strLinea = strLinea + Paises.callsign + ",";
                    strLinea = strLinea + Paises.city + ",";
                    strLinea = strLinea + Paises.state + ",";
                    strLinea = strLinea + Paises.country + ",";
                    // The Remarks column always receives the constant 1; the record's remarks
                    // field is not used in this export.
                    strLinea = strLinea + "1";

                    writer.WriteLine(strLinea);
                }
            }
            else
            {
                int encontrado = 0;
                string strEspecial = "";

                for (int i = 0; i < chkBoxPaises.Items.Count; i++)
                {
                    if (chkBoxPaises.GetItemChecked(i))
                    {
                        // Only the exact text Colombia sets the flag for the second query.
                        if (chkBoxPaises.Items[i].ToString() == "Colombia") { encontrado = 1; strEspecial = "Columbia"; };

                        IEnumerable<User> PaisesE =
                        from Paises in ul.users
                        where Paises.country.Equals(chkBoxPaises.Items[i].ToString())
                        select Paises;

                        foreach (User Paises in PaisesE)
                        {
                            // Same field order as the ALL branch, so filtered and unfiltered files
                            // have identical columns.
                            strLinea = Paises.radio_id + ",";
                            strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                            strLinea = strLinea + "1";
                            strLinea = strLinea + ",0,";
                            strLinea = strLinea + Paises.callsign + ",";
                            strLinea = strLinea + Paises.city + ",";
                            strLinea = strLinea + Paises.state + ",";
                            strLinea = strLinea + Paises.country + ",";
                            strLinea = strLinea + "1";

                            writer.WriteLine(strLinea);
                        }
                        // Adds the records spelled Columbia right after the Colombia rows.
                        if (encontrado == 1)
                        {
                            IEnumerable<User> PaisesEsp =
                            from Paises in ul.users
                            where Paises.country.Equals(strEspecial)
                            select Paises;

                            foreach (User Paises in PaisesEsp)
                            {
                                strLinea = Paises.radio_id + ",";
                                strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                                strLinea = strLinea + "1";
                                strLinea = strLinea + ",0,";
                                strLinea = strLinea + Paises.callsign + ",";
                                strLinea = strLinea + Paises.city + ",";
                                strLinea = strLinea + Paises.state + ",";
                                strLinea = strLinea + Paises.country + ",";
                                strLinea = strLinea + "1";

                                writer.WriteLine(strLinea);
                            }
                            // Clearing both values keeps the next checked country from running the
                            // Columbia query.
                            encontrado = 0;
                            strEspecial = "";

                        }

                    }

                }
            }
            // Writer before stream so buffered text is flushed before the underlying file is
            // closed.
            writer.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Both the header and every data row end with the literal text "&lt;br/&gt;"; data rows
        /// place it after a trailing comma, e.g. "1234567,CALL1,First
        /// Last,,City,State,Country,&lt;br/&gt;". Records are chosen by the same ALL,
        /// checked-country and Columbia rules as the other exports.
        /// </summary>
        private void Grabar_Contactos_GD77()
        {
            string strRutaCompleta = txtLocationCSV.Text.Trim() + "\\Contactos_GD-77_By_SELMEVIK.csv";

            FileInfo fileInfo = new FileInfo(strRutaCompleta);
            if(!fileInfo.Directory.Exists)
                fileInfo.Directory.Create();

            using FileStream fileStream = new FileStream(strRutaCompleta, FileMode.Create, FileAccess.Write);

            using StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8);

            string strLinea = "";

            // The header's last column name is "Remarks<br/>", while the data rows carry no
            // remarks value, only the marker after an empty field.
            writer.WriteLine("Radio ID,Callsign,Name,NickName,City,State,Country,Remarks<br/>");

            tsEstado.Text = "GENERATING FILE GD-77";

            if (chkTodos.Checked)
            {
                foreach (User Paises in ul.users)
                {
                    // Radio ID first, then callsign and full name, as in the header.
                    strLinea = Paises.radio_id + ",";
                    strLinea = strLinea + Paises.callsign + ",";
                    strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                    strLinea = strLinea + "" + ",";
                    strLinea = strLinea + Paises.city + ",";
                    strLinea = strLinea + Paises.state + ",";
                    strLinea = strLinea + Paises.country + ",";

                    // The marker is appended after the comma that follows the country.
                    writer.WriteLine(strLinea + "<br/>");
                }
            }
            else
            {
                int encontrado = 0;
                string strEspecial = "";

                for (int i = 0; i < chkBoxPaises.Items.Count; i++)
                {
                    if (chkBoxPaises.GetItemChecked(i))
                    {
                        // Only the exact text Colombia turns on the second query for Columbia
                        // records.
                        if (chkBoxPaises.Items[i].ToString() == "Colombia") { encontrado = 1; strEspecial = "Columbia"; };

                        IEnumerable<User> PaisesE =
                        from Paises in ul.users
                        where Paises.country.Equals(chkBoxPaises.Items[i].ToString())
                        select Paises;

                        foreach (User Paises in PaisesE)
                        {
                            strLinea = Paises.radio_id + ",";
                            strLinea = strLinea + Paises.callsign + ",";
                            strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                            strLinea = strLinea + "" + ",";
                            strLinea = strLinea + Paises.city + ",";
                            strLinea = strLinea + Paises.state + ",";
                            strLinea = strLinea + Paises.country + ",";

                            writer.WriteLine(strLinea + "<br/>");
                        }
                        // The Columbia rows are written with the same "<br/>" ending as every
                        // other row.
                        if (encontrado == 1)
                        {
                            IEnumerable<User> PaisesEsp =
                            from Paises in ul.users
                            where Paises.country.Equals(strEspecial)
                            select Paises;

                            foreach (User Paises in PaisesEsp)
                            {
                                strLinea = Paises.radio_id + ",";
                                strLinea = strLinea + Paises.callsign + ",";
                                strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                                strLinea = strLinea + "" + ",";
                                strLinea = strLinea + Paises.city + ",";
                                strLinea = strLinea + Paises.state + ",";
                                strLinea = strLinea + Paises.country + ",";

                                writer.WriteLine(strLinea + "<br/>");
                            }
                            encontrado = 0;
                            strEspecial = "";

                        }

                    }
                    
                }

            }
            // Closing flushes the writer's buffer; without it the last rows would not reach the
            // file.
            writer.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Pads every row to thirteen fields to match a header with six unnamed trailing columns:
        /// the comma after country plus five more give "1234567,CALL1,First
        /// Last,,City,State,Country,,,,,," for a sample record. Records are chosen by the same
        /// rules as the other exports.
        /// </summary>
        private void Grabar_Contactos_TYT()
        {
            string strRutaCompleta = txtLocationCSV.Text.Trim() + "\\Contactos_TYT_By_SELMEVIK.csv";

            FileInfo fileInfo = new FileInfo(strRutaCompleta);
            if (!fileInfo.Directory.Exists)
                fileInfo.Directory.Create();

            using FileStream fileStream = new FileStream(strRutaCompleta, FileMode.Create, FileAccess.Write);

            using StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8);

            string strLinea = "";

            // Six empty column names follow Country: twelve commas in all, thirteen fields.
            writer.WriteLine("Radio ID,Callsign,Name,NickName,City,State,Country,,,,,,");

            tsEstado.Text = "GENERATING TYT FILE";

            // With ALL checked the country list, and any checks in it, are not consulted at all.
            if (chkTodos.Checked)
            {
                foreach (User Paises in ul.users)
                {
                    strLinea = Paises.radio_id + ",";
                    strLinea = strLinea + Paises.callsign + ",";
                    strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                    strLinea = strLinea + "" + ",";
                    strLinea = strLinea + Paises.city + ",";
                    strLinea = strLinea + Paises.state + ",";
                    strLinea = strLinea + Paises.country + ",";

                    // Five more commas after the one that ends the country field make six empty
                    // trailing fields.
                    writer.WriteLine(strLinea + ",,,,,");
                }
            }
            else
            {
                int encontrado = 0;
                string strEspecial = "";

                for (int i = 0; i < chkBoxPaises.Items.Count; i++)
                {
                    if (chkBoxPaises.GetItemChecked(i))
                    {
                        // The extra Columbia pass is keyed on this exact item text.
                        if (chkBoxPaises.Items[i].ToString() == "Colombia") { encontrado = 1; strEspecial = "Columbia"; };

                        IEnumerable<User> PaisesE =
                        from Paises in ul.users
                        where Paises.country.Equals(chkBoxPaises.Items[i].ToString())
                        select Paises;

                        foreach (User Paises in PaisesE)
                        {
                            strLinea = Paises.radio_id + ",";
                            strLinea = strLinea + Paises.callsign + ",";
                            strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                            strLinea = strLinea + "" + ",";
                            strLinea = strLinea + Paises.city + ",";
                            strLinea = strLinea + Paises.state + ",";
                            strLinea = strLinea + Paises.country + ",";

                            writer.WriteLine(strLinea + ",,,,,");
                        }
                        // Adds the Columbia records directly after Colombia's.
                        if (encontrado == 1)
                        {

                            IEnumerable<User> PaisesEsp =
                            from Paises in ul.users
                            where Paises.country.Equals(strEspecial)
                            select Paises;

                            foreach (User Paises in PaisesEsp)
                            {
                                strLinea = Paises.radio_id + ",";
                                strLinea = strLinea + Paises.callsign + ",";
                                strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                                strLinea = strLinea + "" + ",";
                                strLinea = strLinea + Paises.city + ",";
                                strLinea = strLinea + Paises.state + ",";
                                strLinea = strLinea + Paises.country + ",";

                                writer.WriteLine(strLinea + ",,,,,");
                            }
                            encontrado = 0;
                            strEspecial = "";
                        }
                    }
                }

            }
            // Flushes the buffered rows by closing the writer before the stream.
            writer.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Writes every record as a private call whose alias joins callsign and full name with
        /// spaces, and puts the radio ID last: "Private Call,CALL1 First
        /// Last,City,State,Country,1234567". Records are chosen by the same ALL, checked-country
        /// and Columbia rules as the other exports.
        /// </summary>
        private void Grabar_Contactos_HD1()
        {
            string strRutaCompleta = txtLocationCSV.Text.Trim() + "\\Contactos_Ailunce_HD1_By_SELMEVIK.csv";

            FileInfo fileInfo = new FileInfo(strRutaCompleta);
            if (!fileInfo.Directory.Exists)
                fileInfo.Directory.Create();

            using FileStream fileStream = new FileStream(strRutaCompleta, FileMode.Create, FileAccess.Write);

            using StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8);

            string strLinea = "";

            // Six columns; the radio ID is the last one here, unlike most other exports where it
            // comes first.
            writer.WriteLine("Call Type,Contacts Alias,City,Province,Country,Call ID");

            tsEstado.Text = "GENERATING AILUNCE HD1 FILE";

            if (chkTodos.Checked)
            {
                foreach (User Paises in ul.users)
                {
                    // Call Type is the same constant for every row; nothing in the record selects
                    // it.
                    strLinea = "Private Call,";
                    // A space rather than a comma keeps the callsign in the same alias column as
                    // the name.
                    strLinea = strLinea + Paises.callsign + " ";
                    strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                    strLinea = strLinea + Paises.city + ",";
                    strLinea = strLinea + Paises.state + ",";
                    strLinea = strLinea + Paises.country + ",";
                    // No comma follows the radio ID, so each row has exactly the six header
                    // fields.
                    strLinea = strLinea + Paises.radio_id;

                    writer.WriteLine(strLinea);
                }
            }
            else
            {
                int encontrado = 0;
                string strEspecial = "";

                for (int i = 0; i < chkBoxPaises.Items.Count; i++)
                {
                    if (chkBoxPaises.GetItemChecked(i))
                    {
                        // Only the exact text Colombia sets up the extra query.
                        if (chkBoxPaises.Items[i].ToString() == "Colombia") { encontrado = 1; strEspecial = "Columbia"; };

                        IEnumerable<User> PaisesE =
                        from Paises in ul.users
                        where Paises.country.Equals(chkBoxPaises.Items[i].ToString())
                        select Paises;

                        foreach (User Paises in PaisesE)
                        {
                            strLinea = "Private Call,";
                            strLinea = strLinea + Paises.callsign + " ";
                            strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                            strLinea = strLinea + Paises.city + ",";
                            strLinea = strLinea + Paises.state + ",";
                            strLinea = strLinea + Paises.country + ",";
                            strLinea = strLinea + Paises.radio_id;

                            writer.WriteLine(strLinea);
                        }
                        // Adds the Columbia records right after the Colombia rows.
                        if (encontrado == 1)
                        {
                            IEnumerable<User> PaisesEsp =
                            from Paises in ul.users
                            where Paises.country.Equals(strEspecial)
                            select Paises;

                            foreach (User Paises in PaisesEsp)
                            {
                                strLinea = "Private Call,";
                                strLinea = strLinea + Paises.callsign + " ";
                                strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                                strLinea = strLinea + Paises.city + ",";
                                strLinea = strLinea + Paises.state + ",";
                                strLinea = strLinea + Paises.country + ",";
                                strLinea = strLinea + Paises.radio_id;

                                writer.WriteLine(strLinea);
                            }
                            encontrado = 0;
                            strEspecial = "";
                        }
                    }
                }
            }
            // Closes writer then stream so the buffered rows are written out.
            writer.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Writes a two-column file: a name made of the callsign and first name only, and the radio
        /// ID, e.g. "CALL1 First,1234567". Records are chosen by the same ALL, checked-country and
        /// Columbia rules as the other exports.
        /// </summary>
        private void Grabar_Contactos_Motorola()
        {
            string strRutaCompleta = txtLocationCSV.Text.Trim() + "\\Contactos_Motorola_By_SELMEVIK.csv";

            FileInfo fileInfo = new FileInfo(strRutaCompleta);
            if (!fileInfo.Directory.Exists)
                fileInfo.Directory.Create();

            using FileStream fileStream = new FileStream(strRutaCompleta, FileMode.Create, FileAccess.Write);

            using StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8);

            string strLinea = "";

            // Two column names, the second written in lower case as radio_id.
            writer.WriteLine("Name,radio_id");

            tsEstado.Text = "GENERATING MOTOROLA FILE";


            // With ALL checked every downloaded record is written; otherwise only the checked
            // countries are.
            if (chkTodos.Checked)
            {
                foreach (User Paises in ul.users)
                {
                    // strLinea is built by appending, so each row starts from an empty string.
                    strLinea = "";
                    strLinea = strLinea + Paises.callsign + " ";
                    // Only fname is used; the surname that the other exports append is left out
                    // here.
                    strLinea = strLinea + Paises.fname + ",";
                    strLinea = strLinea + Paises.radio_id;

                    writer.WriteLine(strLinea);
                }
            }
            else
            {
                int encontrado = 0;
                string strEspecial = "";

                for (int i = 0; i < chkBoxPaises.Items.Count; i++)
                {
                    if (chkBoxPaises.GetItemChecked(i))
                    {

                        // This exact text check starts the Columbia pass for this export too.
                        if (chkBoxPaises.Items[i].ToString() == "Colombia") { encontrado = 1; strEspecial = "Columbia"; };

                        IEnumerable<User> PaisesE =
                        from Paises in ul.users
                        where Paises.country.Equals(chkBoxPaises.Items[i].ToString())
                        select Paises;

                        foreach (User Paises in PaisesE)
                        {
                            strLinea = "";
                            strLinea = strLinea + Paises.callsign + " ";
                            strLinea = strLinea + Paises.fname + ",";
                            strLinea = strLinea + Paises.radio_id;

                            writer.WriteLine(strLinea);
                        }

                        // Columbia records follow directly after the Colombia ones.
                        if (encontrado == 1)
                        {
                            IEnumerable<User> PaisesEsp =
                            from Paises in ul.users
                            where Paises.country.Equals(strEspecial)
                            select Paises;

                            foreach (User Paises in PaisesEsp)
                            {
                                strLinea = "";
                                strLinea = strLinea + Paises.callsign + " ";
                                strLinea = strLinea + Paises.fname + ",";
                                strLinea = strLinea + Paises.radio_id;

                                writer.WriteLine(strLinea);
                            }
                            encontrado = 0;
                            strEspecial = "";

                        }

                    }

                }

            }
            // The writer must be closed before the stream so its buffer is flushed.
            writer.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Writes the same first seven columns as Grabar_Contactos_RT3S and adds an eighth field
        /// holding DMR in every row, e.g. "1234567,CALL1,First Last,,City,State,Country,DMR".
        /// Records are chosen by the same ALL, checked-country and Columbia rules as the other
        /// exports.
        /// </summary>
        private void Grabar_Contactos_B1701()
        {
            string strRutaCompleta = txtLocationCSV.Text.Trim() + "\\Contactos_Baofeng_DM-1701_By_SELMEVIK.csv";

            FileInfo fileInfo = new FileInfo(strRutaCompleta);
            if (!fileInfo.Directory.Exists)
                fileInfo.Directory.Create();

            using FileStream fileStream = new FileStream(strRutaCompleta, FileMode.Create, FileAccess.Write);

            using StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8);

            string strLinea = "";


            // The header's eighth column name is a single semicolon, matching the fixed eighth
            // field of the data rows.
            writer.WriteLine("Radio ID,Callsign,Name,NickName,City,State,Country,;");

            tsEstado.Text = "GENERATING FILE BAOFENG DM-1701";

            if (chkTodos.Checked)
            {
                foreach (User Paises in ul.users)
                {
                    strLinea = Paises.radio_id + ",";
                    strLinea = strLinea + Paises.callsign + ",";
                    strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                    strLinea = strLinea + "" + ",";
                    strLinea = strLinea + Paises.city + ",";
                    strLinea = strLinea + Paises.state + ",";
                    strLinea = strLinea + Paises.country + ",";

                    // Every row's last field is the constant DMR.
                    writer.WriteLine(strLinea + "DMR");
                }
            }
            else
            {
                int encontrado = 0;
                string strEspecial = "";

                for (int i = 0; i < chkBoxPaises.Items.Count; i++)
                {
                    if (chkBoxPaises.GetItemChecked(i))
                    {
                        // Only the exact text Colombia adds the Columbia query.
                        if (chkBoxPaises.Items[i].ToString() == "Colombia") { encontrado = 1; strEspecial = "Columbia"; };

                        IEnumerable<User> PaisesE =
                        from Paises in ul.users
                        where Paises.country.Equals(chkBoxPaises.Items[i].ToString())
                        select Paises;

                        foreach (User Paises in PaisesE)
                        {
                            strLinea = Paises.radio_id + ",";
                            strLinea = strLinea + Paises.callsign + ",";
                            strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                            strLinea = strLinea + "" + ",";
                            strLinea = strLinea + Paises.city + ",";
                            strLinea = strLinea + Paises.state + ",";
                            strLinea = strLinea + Paises.country + ",";

                            writer.WriteLine(strLinea + "DMR");
                        }

                        // Writes the Columbia records after Colombia's in the same format.
                        if (encontrado == 1)
                        {
                            IEnumerable<User> PaisesEsp =
                            from Paises in ul.users
                            where Paises.country.Equals(strEspecial)
                            select Paises;

                            foreach (User Paises in PaisesEsp)
                            {
                                strLinea = Paises.radio_id + ",";
                                strLinea = strLinea + Paises.callsign + ",";
                                strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                                strLinea = strLinea + "" + ",";
                                strLinea = strLinea + Paises.city + ",";
                                strLinea = strLinea + Paises.state + ",";
                                strLinea = strLinea + Paises.country + ",";

                                writer.WriteLine(strLinea + "DMR");
                            }
                            encontrado = 0;
                            strEspecial = "";

                        }

                    }

                }

            }
            // Closing in this order flushes the writer's buffer before the file is released.
            writer.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Disables the country list while ALL is checked and enables it otherwise, leaving the
        /// selected-records label unchanged.
        /// </summary>
        private void ChkTodos_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTodos.Checked)
                chkBoxPaises.Enabled = false;
            else
                chkBoxPaises.Enabled = true;
            
        }

        /// <summary>
        /// Writes contact rows numbered from 0, whereas Grabar_Contactos_AnyTone and
        /// Grabar_Contactos_6X2 number from 1, with the full name, radio ID and the fixed values
        /// Private Call, Off and None: the first row reads "0,First Last,1234567,Private
        /// Call,Off,None". Records are chosen by the same rules as the other exports.
        /// </summary>
        private void Grabar_Contactos_B1801()
        {
            //Baofeng DM-860 (BF-1801)
            string strRutaCompleta = txtLocationCSV.Text.Trim() + "\\Contactos_Baofeng_DM-860_By_SELMEVIK.csv";

            FileInfo fileInfo = new FileInfo(strRutaCompleta);
            if (!fileInfo.Directory.Exists)
                fileInfo.Directory.Create();

            using FileStream fileStream = new FileStream(strRutaCompleta, FileMode.Create, FileAccess.Write);

            using StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8);

            string strLinea = "";


            // Six column names; the callsign, city, state and country are not written in this
            // format.
            writer.WriteLine("Number,Name,Call ID,Type,Ring Style,Call Receive Tone");

            // Starting at 0 makes the last number one less than the row count: 3 records get 0, 1
            // and 2.
            int contador = 0;
            tsEstado.Text = "GENERATING BAOFENG DM-860 (BF-1801) FILE";

            if (chkTodos.Checked)
            {
                foreach (User Paises in ul.users)
                {
                    // The number comes first, then the full name, then the radio ID.
                    strLinea = contador + ",";
                    strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                    strLinea = strLinea + Paises.radio_id + ",";
                    strLinea = strLinea + "Private Call" + ",";
                    strLinea = strLinea + "Off" + ",";

                    writer.WriteLine(strLinea + "None");
                    // Incremented after each write, so the numbers stay consecutive across
                    // countries and the Columbia pass.
                    contador++;
                }
            }
            else
            {
                int encontrado = 0;
                string strEspecial = "";

                for (int i = 0; i < chkBoxPaises.Items.Count; i++)
                {
                    if (chkBoxPaises.GetItemChecked(i))
                    {
                        // The Columbia pass is keyed on the exact text Colombia.
                        if (chkBoxPaises.Items[i].ToString() == "Colombia") { encontrado = 1; strEspecial = "Columbia"; };

                        IEnumerable<User> PaisesE =
                        from Paises in ul.users
                        where Paises.country.Equals(chkBoxPaises.Items[i].ToString())
                        select Paises;

                        foreach (User Paises in PaisesE)
                        {
                            strLinea = contador + ",";
                            strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                            strLinea = strLinea + Paises.radio_id + ",";
                            strLinea = strLinea + "Private Call" + ",";
                            strLinea = strLinea + "Off" + ",";

                            writer.WriteLine(strLinea + "None");
                            contador++;
                        }

                        // Continues the numbering with the Columbia records.
                        if (encontrado == 1)
                        {
                            IEnumerable<User> PaisesEsp =
                            from Paises in ul.users
                            where Paises.country.Equals(strEspecial)
                            select Paises;

                            foreach (User Paises in PaisesEsp)
                            {
                                strLinea = contador + ",";
                                strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                                strLinea = strLinea + Paises.radio_id + ",";
                                strLinea = strLinea + "Private Call" + ",";
                                strLinea = strLinea + "Off" + ",";

                                writer.WriteLine(strLinea + "None");
                                // Counts on from where the Colombia rows stopped.
                                contador++;
                            }
                            encontrado = 0;
                            strEspecial = "";

                        }
                    }

                }

            }
            // Closing the writer flushes its buffer into the file before the stream closes.
            writer.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Uses the same ten-column header and numbering from 1 as Grabar_Contactos_AnyTone, but
        /// fills Call Type with Private Call and Call Alert with None and leaves no trailing comma:
        /// "1,1234567,CALL1,First Last,City,State,Country,R,Private Call,None". Records are chosen
        /// by the same ALL, checked-country and Columbia rules.
        /// </summary>
        private void Grabar_Contactos_6X2()
        {
            //BTECH DMR-6X2
            string strRutaCompleta = txtLocationCSV.Text.Trim() + "\\Contactos_BTECH_DMR-6X2_By_SELMEVIK.csv";

            FileInfo fileInfo = new FileInfo(strRutaCompleta);
            if (!fileInfo.Directory.Exists)
                fileInfo.Directory.Create();

            using FileStream fileStream = new FileStream(strRutaCompleta, FileMode.Create, FileAccess.Write);

            using StreamWriter writer = new StreamWriter(fileStream, Encoding.UTF8);

            string strLinea = "";

            // Same header text as Grabar_Contactos_AnyTone; the two files differ only in their
            // last two data columns and the trailing comma.
            writer.WriteLine("No.,Radio ID,Callsign,Name,City,State,Country,Remarks,Call Type,Call Alert");

            // Shared by all branches, so numbering runs on across countries and the Columbia pass.
            int contador = 1;
            tsEstado.Text = "GENERATING BTECT DMR-6X2 FILE";

            if (chkTodos.Checked)
            {
                foreach (User Paises in ul.users)
                {
                    strLinea = contador + ",";
                    strLinea = strLinea + Paises.radio_id + ",";
                    strLinea = strLinea + Paises.callsign + ",";
                    strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                    strLinea = strLinea + Paises.city + ",";
                    strLinea = strLinea + Paises.state + ",";
                    strLinea = strLinea + Paises.country + ",";
                    strLinea = strLinea + Paises.remarks + ",";
                    // Call Type is the text Private Call here, where Grabar_Contactos_AnyTone
                    // writes 0.
                    strLinea = strLinea + "Private Call" + ",";

                    writer.WriteLine(strLinea + "None");
                    contador++;
                }
            }
            else
            {
                int encontrado = 0;
                string strEspecial = "";

                for (int i = 0; i < chkBoxPaises.Items.Count; i++)
                {
                    if (chkBoxPaises.GetItemChecked(i))
                    {
                        // Only the exact text Colombia triggers the extra pass.
                        if (chkBoxPaises.Items[i].ToString() == "Colombia") { encontrado = 1; strEspecial = "Columbia"; };

                        IEnumerable<User> PaisesE =
                        from Paises in ul.users
                        where Paises.country.Equals(chkBoxPaises.Items[i].ToString())
                        select Paises;

                        foreach (User Paises in PaisesE)
                        {
                            strLinea = contador + ",";
                            strLinea = strLinea + Paises.radio_id + ",";
                            strLinea = strLinea + Paises.callsign + ",";
                            strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                            strLinea = strLinea + Paises.city + ",";
                            strLinea = strLinea + Paises.state + ",";
                            strLinea = strLinea + Paises.country + ",";
                            strLinea = strLinea + Paises.remarks + ",";
                            strLinea = strLinea + "Private Call" + ",";

                            writer.WriteLine(strLinea + "None");
                            contador++;
                        }

                        // Adds the Columbia records after the Colombia rows with continuing
                        // numbers.
                        if (encontrado == 1)
                        {
                            IEnumerable<User> PaisesEsp =
                            from Paises in ul.users
                            where Paises.country.Equals(strEspecial)
                            select Paises;

                            foreach (User Paises in PaisesEsp)
                            {
                                strLinea = contador + ",";
                                strLinea = strLinea + Paises.radio_id + ",";
                                strLinea = strLinea + Paises.callsign + ",";
                                strLinea = strLinea + Paises.fname + " " + Paises.surname + ",";
                                strLinea = strLinea + Paises.city + ",";
                                strLinea = strLinea + Paises.state + ",";
                                strLinea = strLinea + Paises.country + ",";
                                strLinea = strLinea + Paises.remarks + ",";
                                strLinea = strLinea + "Private Call" + ",";

                                writer.WriteLine(strLinea + "None");
                                // Incremented after each Columbia row so the next country
                                // continues the sequence.
                                contador++;
                            }
                            encontrado = 0;
                            strEspecial = "";

                        }
                    }

                }

            }
            // Flushes and closes the writer before the underlying stream.
            writer.Close();
            fileStream.Close();
        }

        /// <summary>
        /// Runs the exports for the chosen radios. Each export reads the country selection and the
        /// folder text at the time it runs, and no exception is caught here, so an I/O error in one
        /// export stops the ones after it and leaves the buttons as they were.
        /// </summary>
        private void BtnGrabar_Click(object sender, EventArgs e)
        {
            // With ALL radios checked the radio list's checks are ignored and the fixed sequence
            // below runs.
            if (chkAllRadios.Checked)
            {
                Grabar_Contactos_HD1();         //Ailunce HD1
                Grabar_Contactos_TYT();         //TYT MD-380 / MD-2017 / MD-9600
                Grabar_Contactos_GD77();        //Radioddity GD-77
                Grabar_Contactos_AnyTone();     //AnyTone
                Grabar_Contactos_RT52();        //Retevis RT52
                Grabar_Contactos_RT3S();        //Retevis RT3S / RT90 / RT84 / RT82
                Grabar_Contactos_B1701();       //Baofeng DM-1701
                Grabar_Contactos_B1801();       //Baofeng DM-860 (BF-1801)
                Grabar_Contactos_6X2();         //BTECH DMR-6X2
            }
            else 
            {
                // Walks the radio list in its designer order, so files are written in that order
                // regardless of the order in which boxes were checked.
                for (int i = 0; i < chkListRadios.Items.Count; i++)
                {
                    // The checks stay readable while the list is disabled, but this branch only
                    // runs when ALL is unchecked.
                    if (chkListRadios.GetItemChecked(i))
                    {
                        // Each export is chosen by comparing the item text exactly with the string
                        // here, so renaming an item in the designer list without changing the
                        // matching string here skips that export.
                        if (chkListRadios.Items[i].ToString() == "Ailunce HD1")
                            Grabar_Contactos_HD1();         //Ailunce HD1

                        if (chkListRadios.Items[i].ToString() == "Baofeng DM-1701")
                            Grabar_Contactos_B1701();       //Baofeng DM-1701

                        if (chkListRadios.Items[i].ToString() == "Baofeng DM-860 (BF-1801)")
                            Grabar_Contactos_B1801();        //Baofeng DM-860 (BF-1801)

                        if (chkListRadios.Items[i].ToString() == "BTECH DMR-6X2")
                            Grabar_Contactos_6X2();         //BTECH DMR-6X2

                        if (chkListRadios.Items[i].ToString() == "Motorola DGP-6150+")
                            Grabar_Contactos_Motorola();    //Motorola DGP-6150+
                       
                        if (chkListRadios.Items[i].ToString() == "Retevis RT52")
                            Grabar_Contactos_RT52();        //Retevis RT52
                        
                        if (chkListRadios.Items[i].ToString() == "Retevis RT3S / RT90 / RT84 / RT82")
                            Grabar_Contactos_RT3S();        //Retevis RT3S / RT90 / RT84 / RT82
                       
                        if (chkListRadios.Items[i].ToString() == "TYT MD-380 / MD-2017 / MD-9600")
                            Grabar_Contactos_TYT();         //TYT MD-380 / MD-2017 / MD-9600
                        
                        if (chkListRadios.Items[i].ToString() == "AnyTone") 
                            Grabar_Contactos_AnyTone();      //AnyTone

                        if (chkListRadios.Items[i].ToString() == "Radioddity GD-77")
                            Grabar_Contactos_GD77();        //Radioddity GD-77
                   }
                }
            }

            // Shown even when no radio was checked and no file was written.
            tsEstado.Text = "FINISHED PROCESS";
            // Export is turned off and download back on, so another export needs a fresh download
            // first.
            btnGrabar.Enabled = false;
            btnImportWeb.Enabled = true; 
        }

        /// <summary>
        /// Builds a donation page URL from the fixed values below and hands it to Process.Start to
        /// open it.
        /// </summary>
        private void BtnDonate_Click(object sender, EventArgs e)
        {
            string settings = "";
            string business = "donations@contacts.example";
            string item_name = "Donation";
            string locale_code = "CO";
            string currency_code = "USD";

            // The values are joined without any encoding, so each must already be valid in a query
            // string.
            settings = settings + "https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=" + business + "&lc=" + locale_code + "&item_name=" + item_name
                + "&currency_code=" + currency_code + "&bn=PP%2dDonationsBF";

            // Process.Start receives the URL string itself rather than a program path.
            System.Diagnostics.Process.Start(settings);

        }

        /// <summary>
        /// While ALL is checked the radio list is disabled; its checks are kept and apply again
        /// once ALL is cleared.
        /// </summary>
        private void ChkAllRadios_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAllRadios.Checked)
                chkListRadios.Enabled = false;
            else
                chkListRadios.Enabled = true;
        }

        /// <summary>
        /// Recounts whenever the selected item of the country list changes.
        /// </summary>
        private void chkBoxPaises_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The count reads ul, which is already set because the list is only enabled after a
            // download.
            Recalcular_Cantidad();
        }

        /// <summary>
        /// Recounts the records for the checked countries with the same exact match the exports
        /// use, with the "Columbia" records counted for Colombia.
        /// </summary>
        private void Recalcular_Cantidad()
        {
            // Running total across the checked countries.
            int cantidad = 0;
            // One full scan of ul.users runs per checked country; with nothing checked the label
            // ends at 0.
            for (int i = 0; i < chkBoxPaises.Items.Count; i++)
            {
                if (chkBoxPaises.GetItemChecked(i))
                {
                    // The second condition adds the Columbia records only while the item being
                    // counted is Colombia, matching the extra pass in the exports.
                    IEnumerable<User> PaisesE =
                    from Paises in ul.users
                    where Paises.country.Equals(chkBoxPaises.Items[i].ToString())
                    || (chkBoxPaises.Items[i].ToString() == "Colombia" && Paises.country.Equals("Columbia"))
                    select Paises;

                    // Count enumerates the deferred query, which is where the scan actually
                    // happens.
                    cantidad = cantidad + PaisesE.Count();
                }
                // Set on every pass of the loop, not only for checked items, so it ends with the
                // full total: with items 2 and 5 checked and 3 and 4 matches, the label goes 0, 0,
                // 3, 3, 3, 7 and stays at 7.
                lblTotSelected.Text = cantidad.ToString();
            }
        }

        /// <summary>
        /// This is the handler the designer attaches to the ALL country box; it keeps
        /// lblTotSelected in step with what an export would write.
        /// </summary>
        private void chkTodos_CheckedChanged_1(object sender, EventArgs e)
        {
            if (chkTodos.Checked)
            {
                chkBoxPaises.Enabled = false;
                // Every record is exported under ALL, so the selected count equals the downloaded
                // total.
                lblTotSelected.Text = ul.users.Count.ToString();
            }
            else
            {
                chkBoxPaises.Enabled = true;
                // The country checks were kept while the list was disabled, so the recount
                // reflects them again.
                Recalcular_Cantidad();
            }
        }

        /// <summary>
        /// Lets the user pick the output folder with the folder dialog.
        /// </summary>
        private void btnLocation_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked; the next line decides only by whether SelectedPath
            // is empty.
            CSVFolder.ShowDialog();

            // SelectedPath starts empty, so a first Cancel leaves the text box alone, while a
            // Cancel after an earlier choice writes that earlier folder back over any path typed
            // since.
            if (CSVFolder.SelectedPath != "")
                txtLocationCSV.Text = CSVFolder.SelectedPath;
        }
    }
}
