/*
 * Shows the hits of an inverted-index query as a checkable list of diagnosis names, each looked up
 * by code in the NANDA table. The form is placed just below the parent search form's text box.
 * Hovering an item runs three queries for the diagnosis, its class and its domain, then opens a
 * formatted help window; only the latest help window is kept open. The item-check handler lets at
 * most one item stay checked. OK copies that item's text into Label, raises Accept and closes. The
 * list stays empty until the caller runs executeQuery, which SearchForm does right after showing
 * the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using InvInd;
using System.Data.SqlClient;
using HelpDisplay;

namespace OverallDesign
{
    public partial class ResultForm : Form
    {
        #region Fields
        //Instanscer av datamodellen og helpeformet
	    private InvertedIndex invInd;
        /// <summary>
        /// The owning search form, read in ResultForm_Load to work out where this window opens.
        /// </summary>
        private SearchForm parent;
        /// <summary>
        /// The help window opened by the last hover, closed before the next one is made.
        /// </summary>
        private HelpForm frmHelp;
        /// <summary>
        /// False until the first ItemCheck event, which therefore never unchecks another item.
        /// </summary>
        private bool firstCheckedChange;
        /// <summary>
        /// Text of the checked item, set by the OK handler before Accept is raised.
        /// </summary>
        private string label;
        #endregion
       
        #region Properties
        /// <summary>
        /// Read by Accept subscribers, which get this form as sender.
        /// </summary>
        public string Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }
        #endregion

        #region Events
        //Event for å sjekke brukeren har trykket OK-knapp
        public event System.EventHandler Accept;
        #endregion
	    
        #region Constructor
        public ResultForm(InvertedIndex inInvInd, SearchForm refParent)
        {
            InitializeComponent();
            invInd = inInvInd;
            parent = refParent;
            // Lets the location set in ResultForm_Load take effect instead of a system-chosen
            // start position.
            this.StartPosition = FormStartPosition.Manual;
        }
        #endregion
    
        #region Public methods
        //Methode for å fremvise resultatet av spørringen i søkeformen
        public void executeQuery(string query)
        {
            // Each pair is a diagnosis code and its score, listed in the order the index returns
            // them. The cast throws InvalidCastException if search returns any other type.
            List<KeyValuePair<int, double>> result = (List<KeyValuePair<int, double>>)invInd.search(query);
            // Clears earlier hits so that running another query does not append to them.
            lvwResult.Items.Clear();
            SqlConnection connection = new SqlConnection();
            connection.ConnectionString = "Data Source=.\\SQLEXPRESS;AttachDbFilename=\"C:\\Program Files\\Microsoft SQL Server\\MSSQL.1\\MSSQL\\Data\\NyKode.mdf\";Integrated Security=True;Connect Timeout=30;User Instance=True";
            SqlCommand command = new SqlCommand();
            command.Connection = connection;
            //Gjennomgår hvert element i result, spørr databasen for label (diagnose) og definerer det som element i ResultForm 
            try
            {
                connection.Open();
                foreach (KeyValuePair<int, double> res in result)
                {
                    // One query per hit, so the items appear in result order.
                    command.CommandText = "select Diagnose from NANDA where Kode=" + res.Key + ";";
                    SqlDataReader reader = command.ExecuteReader();
                    // The result of Read is not checked. If a code has no row, GetSqlString throws
                    // and the catch below shows the message. Items added before that stay, and the
                    // later hits are not added.
                    reader.Read();
                    // The trimmed name becomes the item text, which the hover handler later uses
                    // to look up the diagnosis.
                    String label = reader.GetSqlString(0).ToString().Trim();
                    lvwResult.Items.Add(label);
                    // Tag is overwritten on each pass, so after the loop it holds the code of the
                    // last hit.
                    lvwResult.Tag = res.Key;
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                // Errors are shown to the user and not rethrown, so the form stays open with
                // whatever items were added.
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
            finally
            {
                // Runs whether or not the loop finished, so the connection is released after an
                // error too.
                connection.Close();
            }
        }
        #endregion

        #region Action handlers
        //Event handler for OK-knapp. Hvis ingen objekt er valg, vis en messageBox, ellers fyll inn label og invoke OK
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The ItemCheck handler keeps at most one box checked, so index 0 is the user's
            // choice. The designer also wires the form's own Click to this handler.
            ListView.CheckedListViewItemCollection selected = lvwResult.CheckedItems;
            if (selected.Count == 0)
            {
                MessageBox.Show("Du må krysse av for en diagnose, eller trykke \"Avbryt\"");
                return;
            }
            // Set before Accept is raised so that subscribers can read it.
            Label = selected[0].Text;
            if (Accept != null)
            {
                Accept(this, System.EventArgs.Empty);
            }
            Close();
        }

        private void ResultForm_Load(object sender, EventArgs e)
        {
            // Example: parent at (100, 200) and text box at (23, 45) give (123, 245), and adding
            // (10, 60) puts this form at (133, 305).
            System.Drawing.Size add = new Size(10, 60);
            System.Drawing.Point parentLocation = parent.DesktopLocation;
            System.Drawing.Point searchResultLocation = this.parent.txtSearch.Location;
            System.Drawing.Point tmpResult = System.Drawing.Point.Add(searchResultLocation, new Size(parentLocation));
            DesktopLocation = System.Drawing.Point.Add(tmpResult, add);
        }
        private void lvwResult_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {

            // Closing the earlier help window first keeps at most one open while the pointer moves
            // over items.
            if (frmHelp != null)
            {
                frmHelp.Close();
            }
            ListViewItem hoverItem = e.Item;
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.ConnectionString = "Data Source=.\\SQLEXPRESS;Integrated Security=True;Connect Timeout=30;User Instance=True;MultipleActiveResultSets=True";
            builder.AttachDBFilename = "C:\\Program Files\\Microsoft SQL Server\\MSSQL.1\\MSSQL\\Data\\NyKode.mdf";
            SqlConnection connection = new SqlConnection(builder.ConnectionString);

            try
            {
                connection.Open();
                string tmpLabel = hoverItem.Text;
                //Tar alle attributtene til diagnosen som bruker holder musen over
                SqlCommand command = new SqlCommand("select * from NANDA where Diagnose=@diagnose", connection);
                command.Parameters.AddWithValue("@diagnose", tmpLabel);
                SqlDataReader read = command.ExecuteReader();
                read.Read();
                // Columns are read by position (1 to 5, then 7), so this depends on the NANDA
                // column order. DBNull values become empty strings through ToString.
                string diagnosis = read[1].ToString();
                string definisjon = read[2].ToString();
                string kjennetegn = read[3].ToString();
                string risikofaktorer = read[4].ToString();
                string relaterteFaktorer = read[5].ToString();
                string classe = read[7].ToString();
                read.Close();
                //Tar alle atrrtibutter til klassen og domenet som diagnosen ligger under
                command.CommandText = "Select Klasse.Navn,Klasse.DomeneNr from Klasse,NANDA where Klasse.Navn = @klasse";
                command.Parameters.AddWithValue("@klasse", classe);
                read = command.ExecuteReader();
                read.Read();
                string tmpClasse = read[0].ToString();
                // The cast throws if DomeneNr is null or not an int, and the catch below shows
                // that error.
                int tmpDomeneNr = (int)read[1];
                read.Close(); 
                command.CommandText = "Select Domene.Navn from Domene,Klasse where Domene.Nr = " + tmpDomeneNr;
                read = command.ExecuteReader();
                read.Read();
                string tmpDomene = read[0].ToString();
                //Oppretter et nytt hjelpeform, legger til navn, definisjon og klasse
                frmHelp = new HelpForm();
                frmHelp.Text = diagnosis;
                frmHelp.rtxHelp.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                frmHelp.rtxHelp.SelectionColor = Color.Green;
                frmHelp.rtxHelp.SelectedText = "\n" + tmpDomene + "\n      -";
                frmHelp.rtxHelp.SelectedText = tmpClasse + "\n            -";
                frmHelp.rtxHelp.SelectionFont = new Font("Arial", 10, FontStyle.Bold | FontStyle.Underline);
                frmHelp.rtxHelp.SelectedText = diagnosis + "\n\n";
                frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12); 
                frmHelp.rtxHelp.SelectedText = "\nDefinisjon\n";
                frmHelp.rtxHelp.SelectedText = definisjon;
                //Hvis kjennetegn (definisjonelle kjennetegn) er større enn 0 i lengde, 
                //legg denne til hjelpeformet, samme med risikofaktorer og relaterte faktorer
                if (kjennetegn.Length != 0)
                {
                    frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                    frmHelp.rtxHelp.SelectedText = "\nKjennetegn:\n";
                    frmHelp.rtxHelp.SelectedText = kjennetegn;
                }
                if (risikofaktorer.Length != 0)
                {
                    frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                    frmHelp.rtxHelp.SelectedText = "\nRisikofaktorer:\n";
                    frmHelp.rtxHelp.SelectedText = risikofaktorer;
                }
                if (relaterteFaktorer.Length != 0)
                {
                    frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                    frmHelp.rtxHelp.SelectedText = "\nRelaterte faktorer:\n";
                    frmHelp.rtxHelp.SelectedText = relaterteFaktorer;
                }
                //Vis hjelpeformet
                frmHelp.Show(this);
                read.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Closes the connection even when a query or the form building threw.
                connection.Close();
            }

        }
        //Hindrer at det er mulig å velge flere diagnoser, atferd skal være som radioknapper
        private void lvwResult_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck fires before the new state is applied, so this collection still holds the
            // previously checked item, if there is one.
            ListView.CheckedListViewItemCollection selected = lvwResult.CheckedItems;
            // Keeps at most one box checked: when a box is being checked, the earlier checked item
            // is unchecked.
            if (selected.Count != 0 && firstCheckedChange && e.NewValue == CheckState.Checked)
            {
                // Setting Checked here re-enters this handler as an unchecking, which stops there.
                selected[0].Checked = false;
            }
            if (!firstCheckedChange)
            {
                firstCheckedChange = true;
            }
        }
        #endregion
    }
}
