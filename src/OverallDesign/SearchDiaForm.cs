/*
 * Dialog for finding a care-plan diagnosis by keywords. Each edit of the query box runs the
 * inverted index search, looks up each returned code's diagnosis text in the NANDA table and lists
 * it. Hovering over a list item fills the shared HelpForm with that diagnosis's domain, class,
 * definition and factors, with the query words marked in blue. A choice is made by OK after a
 * click, by double click, or by HelpForm's Selected event, which takes the last hovered item. Each
 * of these puts the text in Label and raises Accept.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


using HelpDisplay;
using InvInd;

namespace OverallDesign
{
    public partial class SearchDiaForm : Form
    {
        /// <summary>
        /// Created once in the constructor and reused for every hover, so its Selected handler is
        /// attached only once.
        /// </summary>
        private HelpForm frmHelp;
        private InvertedIndex invInd;
        /// <summary>
        /// Text of the last hovered list item, which frmHelp_Selected reads.
        /// </summary>
        private String hoverLabel;
        private String label;

        /// <summary>
        /// StartPosition is set to Manual so that the SetDesktopLocation call in Load decides where
        /// the form appears.
        /// </summary>
        public SearchDiaForm(InvertedIndex inInvInd)
        {
            InitializeComponent();
            invInd = inInvInd;
            frmHelp = new HelpForm();
            frmHelp.Selected += new EventHandler(frmHelp_Selected);
            this.StartPosition = FormStartPosition.Manual;
        }

        private void txtQuery_TextChanged(object sender, EventArgs e)
        {
            // Each key is a NANDA code, and the list is filled in the order of this result.
            List<KeyValuePair<int, double>> result = (List<KeyValuePair<int, double>>)invInd.search(txtQuery.Text);
            // Cleared on every keystroke, so the list shows only the current query's hits.
            lswResult.Items.Clear();

            SqlConnection Conn = new SqlConnection();
            Conn.ConnectionString = "Data Source=.\\SQLEXPRESS;AttachDbFilename=\"C:\\Program Files\\Microsoft SQL Server\\MSSQL.1\\MSSQL\\Data\\NyKode.mdf\";Integrated Security=True;Connect Timeout=30;User Instance=True";

            SqlCommand Cmd = new SqlCommand();
            Cmd.Connection = Conn;
            try
            {
                // If the open, a query or a read fails, a message box shows the error. The finally
                // block closes the connection in every case.
                Conn.Open();

                SqlDataReader reader;
                foreach (KeyValuePair<int, double> pair in result)
                {
                    // One query for each hit, run on the same connection. This connection string
                    // has no MultipleActiveResultSets, so each reader must be closed before the
                    // next ExecuteReader.
                    Cmd.CommandText = "select Diagnose from NANDA where Kode=" + pair.Key + ";";
                    reader = Cmd.ExecuteReader();
                    // Only the first row is used, and a code with no row fails here and ends up in
                    // the catch.
                    reader.Read();
                    String diag = reader.GetSqlString(0).ToString().Trim();
                    lswResult.Items.Add(diag);
                    reader.Close();
                }
            }
            catch (Exception msg)
            {
                MessageBox.Show(msg.Message);
            }
            finally
            {
                Conn.Close();
            }
        }

        /*
         * Plasserer vinduet på en fast posisjon på desktopen. Teksten i
         * søkefeltet blir også markert for å lettere kunne gjøre omformuleringer.     
         */
        private void SearchDiaForm_Load(object sender, EventArgs e)
        {
            this.SetDesktopLocation(40, 100);
            txtQuery.SelectAll();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void lswResult_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {

            // SelectedText inserts at the caret, so without this clear a new hover would add its
            // text after the previous diagnosis.
            if (frmHelp.Visible)
            {
                frmHelp.rtxHelp.Clear();
            }
            
            ListViewItem item = e.Item;
            
            SqlConnectionStringBuilder cb = new SqlConnectionStringBuilder();
            // Unlike the connection in txtQuery_TextChanged, this string enables
            // MultipleActiveResultSets.
            cb.ConnectionString = "Data Source=.\\SQLEXPRESS;Integrated Security=True;Connect Timeout=30;User Instance=True;MultipleActiveResultSets=True";
            cb.AttachDBFilename = @"C:\Program Files\Microsoft SQL Server\MSSQL.1\MSSQL\Data\NyKode.mdf";
            SqlConnection Conn = new SqlConnection(cb.ConnectionString);
            
            try
            {
                Conn.Open();
                // Set before any lookup, so frmHelp_Selected gets the hovered item even when a
                // query below fails.
                hoverLabel = item.Text;
                String diag = item.Text;
                // The diagnosis text is passed as a parameter, and only the first matching row is
                // read.
                SqlCommand Cmd = new SqlCommand("select * from NANDA where Diagnose=@diagnose", Conn);
                Cmd.Parameters.AddWithValue("@diagnose", diag);

                SqlDataReader reader = Cmd.ExecuteReader();

                reader.Read();

                // henter data fra databasen

                String diagnose = reader[1].ToString();
                // Columns are read by position, so these values depend on the column order of the
                // NANDA table. Ordinal 6 is not read.
                String def = reader[2].ToString();
                String kje = reader[3].ToString();
                String rf = reader[4].ToString();
                String relaterte = reader[5].ToString();
                String klasseNavn = reader[7].ToString();
                reader.Close();
                
                // The same command is reused for a new query text, so its parameters are reset
                // first.
                Cmd.Parameters.Clear();
                Cmd.CommandText = "Select Klasse.Navn,Klasse.DomeneNr from Klasse,NANDA where Klasse.Navn = @navn";
                Cmd.Parameters.AddWithValue("@navn", klasseNavn);
                reader = Cmd.ExecuteReader();
                reader.Read();
                
                String klasse = reader[0].ToString();
                // The cast needs an int column. Any other type throws, and the exception is shown
                // by the catch.
                int domeneNr = (int)reader[1];
                reader.Close();
                
                Cmd.Parameters.Clear();
                // Domain names are looked up by number, and the first row gives the name.
                Cmd.CommandText = "Select Domene.Navn from Domene,Klasse where Domene.Nr = " + domeneNr;
                reader = Cmd.ExecuteReader();
                reader.Read();
                
                String domene = reader[0].ToString();
                
                // legger data inn i rtfeltet
                
                frmHelp.Text = diagnose;
                // Each SelectedText assignment inserts at the caret using the selection font and
                // colour in effect. These steps build an indented outline of domain, class and
                // diagnosis, followed by the definition.
                frmHelp.rtxHelp.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                frmHelp.rtxHelp.SelectionColor = Color.Green;
                frmHelp.rtxHelp.SelectedText = "\n" + domene + "\n      -"; 
                frmHelp.rtxHelp.SelectedText = klasse + "\n            -";
                frmHelp.rtxHelp.SelectionFont = new Font("Arial", 10, FontStyle.Bold | FontStyle.Underline);
                frmHelp.rtxHelp.SelectedText = diagnose + "\n\n";
                frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                frmHelp.rtxHelp.SelectedText = "\nDefinisjon\n";
                frmHelp.rtxHelp.SelectedText = def;
                
                // A section is written only when its text is not empty, so missing factors leave
                // no empty heading.
                if (kje.Length != 0)
                {
                    frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                    frmHelp.rtxHelp.SelectedText = "\nKjennetegn:\n";
                    frmHelp.rtxHelp.SelectedText = kje;
                }
             
                if (rf.Length != 0)
                {
                    frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                    frmHelp.rtxHelp.SelectedText = "\nRisikofaktorer:\n";
                    frmHelp.rtxHelp.SelectedText = rf;
                }
        
                if (relaterte.Length != 0)
                {
                    frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                    frmHelp.rtxHelp.SelectedText = "\nRelaterte faktorer:\n";
                    frmHelp.rtxHelp.SelectedText = relaterte;
                }
                
                // Split with no arguments breaks the query at whitespace, so "akutt smerte" gives
                // the two words "akutt" and "smerte".
                String[] searchWords = txtQuery.Text.Split();
                
                // Markerer ordene i søkestrengen i hjelpeskjermen.

                foreach (String word in searchWords)
                {
                    int start = 0;
                    while (start >= 0)
                    {
                        // The search starts one past the previous hit, so the loop moves forward
                        // and ends when Find returns -1. A match at position 0 is never found.
                        // Find with None ignores case. The match is selected here, since Mono's
                        // Find does not select it; the write below replaces it with the query word,
                        // so the shown text takes the query's casing, and then colours it blue.
                        start = frmHelp.rtxHelp.Find(word, start + 1, RichTextBoxFinds.None);
                        if (start >= 0)
                        {
                            frmHelp.rtxHelp.Select(start, word.Length);
                            frmHelp.rtxHelp.SelectedText = word;
                            frmHelp.rtxHelp.Select(start, word.Length);
                            frmHelp.rtxHelp.SelectionColor = Color.Blue;
                        }
                    }
                }
                // A help window that is already shown only needs a repaint. Otherwise it is shown
                // with this form as owner, which keeps it in front of this form.
                if (frmHelp.Visible)
                {
                    frmHelp.Invalidate();
                }
                else
                {
                    frmHelp.Show(this);
                }
                // The domain reader is still open at this point and is closed only after the help
                // text is written.
                reader.Close();
            }
            catch (Exception msg)
            {
                // Shows the error, for example when one of the lookups returns no row. Help text
                // written before the failure stays in the window.
                MessageBox.Show(msg.Message);
            }
            finally
            {
                Conn.Close();
            }
        }


        /// <summary>
        /// Holds the text of the chosen diagnosis. Accept subscribers read it.
        /// </summary>
        public String Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// Raised only after Label has been set.
        /// </summary>
        public event EventHandler Accept;

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            this.Close();
        }

        private void txtQuery_MouseClick(object sender, MouseEventArgs e)
        {
            txtQuery.Focus();
        }

        /// <summary>
        /// OK is disabled in the designer and enabled only by a list click, so lblInterv already
        /// holds a diagnosis when this runs. The form closes before Accept is raised.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Label = lblInterv.Text;
            Close();
            if (Accept != null) Accept(this, EventArgs.Empty);
        }

        /// <summary>
        /// MultiSelect is off, so the selection holds at most one item.
        /// </summary>
        private void lswResult_MouseClick(object sender, MouseEventArgs e)
        {
            ListView.SelectedListViewItemCollection selectedItemCollection = this.lswResult.SelectedItems;
            if (selectedItemCollection.Count > 0)
            {
                lblInterv.Text = selectedItemCollection[0].Text;
                btnOK.Enabled=true;
            }
        }

        /// <summary>
        /// Takes the last hovered item, not the clicked one. Unlike OK and double click, this
        /// handler raises Accept before it closes the form.
        /// </summary>
        private void frmHelp_Selected(object sender, EventArgs e)
        {
            this.Label = this.hoverLabel;
            if (Label.Equals(""))
                return;
            if (Accept != null) Accept(this, EventArgs.Empty);
            Close();
        }

        /// <summary>
        /// Accepts in one step, without going through the OK button.
        /// </summary>
        private void lswResult_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListView.SelectedListViewItemCollection selectedItemCollection = this.lswResult.SelectedItems;
            if (selectedItemCollection.Count > 0)
            {
                lblInterv.Text = selectedItemCollection[0].Text;
                this.Label = lblInterv.Text;
                Close();
                if (Accept != null) Accept(this, EventArgs.Empty);
            }
        }



    }
}
