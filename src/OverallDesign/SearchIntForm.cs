/*
 * Lets the user search interventions by keywords through an inverted index and pick one from the
 * results. Each edit of the query reruns the search and lists the intervention names for the
 * returned codes. Clicking a name shows it in a label and enables OK, and OK or a double-click
 * stores it in Label and closes the form with DialogResult OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using InvInd;
using System.Data.SqlClient;
using HelpDisplay;

namespace OverallDesign
{
    public partial class SearchIntForm : Form
    {
        HelpForm frmHelp;
        InvertedIndex invInd;

        public SearchIntForm(InvertedIndex inInvInd)
        {
            InitializeComponent();
            // The index is passed in by the caller and is only searched here.
            invInd = inInvInd;
            frmHelp = new HelpForm();
        }

        private void txtQuery_TextChanged(object sender, EventArgs e)
        {
            // The result is cast to a list of code and score pairs; names appear in the order the
            // index returns them.
            List<KeyValuePair<Int32, double>> res = (List<KeyValuePair<Int32, double>>) invInd.searchNIC(txtQuery.Text);


            lswResult.Items.Clear();


            SqlConnection sqlCon = new SqlConnection();
            sqlCon.ConnectionString = "Data Source=.\\SQLEXPRESS;AttachDbFilename=\"C:\\Program Files\\Microsoft SQL Server\\MSSQL.1\\MSSQL\\Data\\NyKode.mdf\";Integrated Security=True;Connect Timeout=30;User Instance=True";


            SqlCommand sqlComm = new SqlCommand();
            sqlComm.Connection = sqlCon;

            try
            {
                sqlCon.Open();

                foreach (KeyValuePair<Int32, double> pair in res)
                {
                    // One query per code; the code is an int, so it goes into the text as a
                    // number. A failure stops the loop, keeps the names listed so far and shows
                    // the message.
                    sqlComm.CommandText = "select Intervensjon from NIC where Kode=" + pair.Key + ";";
                    SqlDataReader dataReader = sqlComm.ExecuteReader();
                    dataReader.Read();

                    string intNavn = dataReader.GetSqlString(0).ToString().Trim();
                    lswResult.Items.Add(intNavn);
                    dataReader.Close();
                }
            }
            catch(Exception ec)
            {
                MessageBox.Show(ec.Message);
            }
            finally
            {
                sqlCon.Close();
            }
        }

        private void SearchIntForm_Load(object sender, EventArgs e)
        {
            // Selects the prompt text so that the first keystroke replaces it.
            txtQuery.SelectAll();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            Close();
        }

        private void txtQuery_MouseClick(object sender, MouseEventArgs e)
        {
            txtQuery.Focus();
        }


        public event EventHandler Accept;


        private void btnOK_Click(object sender, EventArgs e)
        {
            Label = lblInterv.Text;
            Close();
        }

        private void lswResult_MouseClick(object sender, MouseEventArgs e)
        {
            lblInterv.Text = lswResult.SelectedItems[0].Text;
            btnOK.Enabled = true;
        }

        private void lswResult_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // DialogResult is set before Close so the caller of ShowDialog sees OK.
            DialogResult = DialogResult.OK;
            Label = lswResult.SelectedItems[0].Text;
            Close();
        }
        string label;
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        private void lswResult_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            // Each hover replaces the tooltip for the whole list with the item's name and a fixed
            // note.
            toolTip1.SetToolTip(lswResult, e.Item.Text+"\n"+"Pga uklarheter mht rettighetene til oversettelsen av NIC, er ikke mere omfattende hjelp/informasjon implementert");
        }

    }
}
