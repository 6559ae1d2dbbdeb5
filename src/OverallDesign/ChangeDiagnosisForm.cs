/*
 * Dialog that edits the cause text (Rt) of one Diagnosis. The constructor copies the diagnosis'
 * Label and Rt. Opening the combo box loads cause options for that label from the NANDA table.
 * Picking an option or typing replaces Rt with a " -- rt " string and redraws the preview box. OK
 * writes Rt back to the diagnosis and calls dia.changed(), while Cancel only closes the dialog.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using CarePlan;

namespace OverallDesign
{
    public partial class ChangeDiagnosisForm : Form
    {
        private int code;
        private String label;
        private String rt;
        private Boolean freeText;
        public CarePlan.Diagnosis dia;

        public ChangeDiagnosisForm(Diagnosis inDia)
        {           
            InitializeComponent();
            dia = inDia;
            Label = dia.Label;
            Rt = dia.Rt;
            FreeText = false;
        }

        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        public String Label
        {
            get { return label; }
            set { label = value; }
        }

        public String Rt
        {
            get { return rt; }
            set { rt = value; }
        }

        public Boolean FreeText
        {
            get { return freeText; }
            set { freeText = value; }
        }

        private void cmbRt_DropDown(object sender, EventArgs e)
        {
            // Labels containing '*' get no list from the database, so the user can only type a
            // cause.
            if (Label.Contains("*"))
                return;

            string rfs = null, rfaks = null;

            SqlConnection conn = new SqlConnection();
            conn.ConnectionString = "Data Source=.\\SQLEXPRESS;AttachDbFilename=\"C:\\Program Files\\Microsoft SQL Server\\MSSQL.1\\MSSQL\\Data\\NyKode.mdf\";Integrated Security=True;Connect Timeout=30;User Instance=True";

            SqlCommand getNANDA = new SqlCommand();
            getNANDA.Connection = conn;

            try
            {
                conn.Open();
                getNANDA.CommandText = "select Kode, Risikofaktorer, Relatertefaktorer from NANDA where Diagnose=@Diagnose;";
                getNANDA.Parameters.AddWithValue("@Diagnose", (object)Label ?? DBNull.Value);
                SqlDataReader readNANDA = getNANDA.ExecuteReader();
                // Only the first matching row is read. If no row matches, GetInt32 throws, the
                // message box shows the error, rfs and rfaks stay null, and the method returns
                // without filling the list.
                readNANDA.Read();
                Code = readNANDA.GetInt32(0);
                rfs = readNANDA.GetSqlString(1).ToString().Trim();
                rfaks = readNANDA.GetSqlString(2).ToString().Trim();
                readNANDA.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                conn.Close();
            }

            String[] relRFs = null;
            // Risk factors are used first, and related factors only when the risk factors are
            // empty. Each newline- or tab-separated piece becomes one item, so "a\nb" gives two
            // items.
            if (rfs != null && rfs.Length != 0)
            {
                relRFs = rfs.Split(new Char[] { '\n', '\t' });
            }
            else if (rfaks != null && rfaks.Length != 0)
            {
                relRFs = rfaks.Split(new Char[] { '\n', '\t' });
            }
            else
                return;

            Graphics g = this.CreateGraphics();
            int drpdLength = 0;
            cmbRt.Items.Clear();
            foreach (String s in relRFs)
            {
                cmbRt.Items.Add(s);
                // The widest item's measured pixel width becomes the drop-down width, so that no
                // entry is cut off.
                if ((int)g.MeasureString(s, cmbRt.Font).Width > drpdLength)
                    drpdLength = (int)g.MeasureString(s, cmbRt.Font).Width;
            }
            g.Dispose();
            cmbRt.DropDownWidth = drpdLength;
        }

        private void cmbRt_SelectionChangeCommitted(object sender, EventArgs e)
        {
            FreeText = false;
            rtxDiagnoses.Clear();
            // Rt is rebuilt from the picked item, and the preview is redrawn as Label followed by
            // Rt.
            Rt = " -- rt " + cmbRt.SelectedItem.ToString();

            rtxDiagnoses.SelectedText = Label;
            rtxDiagnoses.SelectedText += Rt;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Rt still holds the diagnosis' own cause if the user never picked or typed one.
            dia.Rt = Rt;
            // Lets the diagnosis react to its new Rt before the dialog closes.
            dia.changed();
            this.Close();
        }

        private void ChangeDiagnosisForm_Load(object sender, EventArgs e)
        {
            rtxDiagnoses.Text = Label;
            // A diagnosis without a cause gets no " r/t " separator.
            if (!String.IsNullOrEmpty(dia.Rt))
                rtxDiagnoses.Text += " r/t " + dia.Rt;
        }

        private void cmbRt_KeyUp(object sender, KeyEventArgs e)
        {
            FreeText = false;
            rtxDiagnoses.Clear();
            // Every key release rebuilds Rt from the whole typed text. A '*' is put before the
            // text unless the label already contains one.
            if (Label.Contains("*"))
                Rt = " -- rt " + cmbRt.Text;
            else
                Rt = " -- rt *" + cmbRt.Text;

            rtxDiagnoses.SelectedText = Label;
            rtxDiagnoses.SelectedText += Rt;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
