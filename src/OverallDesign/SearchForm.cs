/*
 * Takes keywords, opens a ResultForm for them, and passes the diagnosis chosen there to a new
 * RelatedToForm. BrowserForm handlers offer a second path to the same RelatedToForm step. When a
 * RelatedToForm accepts, its label and Rt are copied into Lab and Rt, ResRelatedTo becomes true,
 * ReturningDiagnoses is raised and this form closes. Subscribers to ReturningDiagnoses read those
 * properties from the sender.
 */
using System;
using System.Windows.Forms;
using InvInd;

namespace OverallDesign
{
    public partial class SearchForm : Form
    {
        #region Fields
        //Instans av datamodellen og booleansk verdi for å sjekke om det kommer entry fra relert til
        private InvertedIndex invInd;
        /// <summary>
        /// Stays false until a RelatedToForm accepts, so subscribers can tell a completed choice
        /// apart.
        /// </summary>
        private bool resRelatedTo;
        private int code;
        /// <summary>
        /// First holds the diagnosis picked in ResultForm or BrowserForm, then is replaced by the
        /// RelatedToForm's Label.
        /// </summary>
        private string lab;
        /// <summary>
        /// Holds the RelatedToForm's Rt value once it accepts.
        /// </summary>
        private string rt;
        #endregion
       
        #region Properties
        public bool ResRelatedTo
        {
            get
            {
                return resRelatedTo;
            }
            set
            {
                resRelatedTo = value;
            }
        }
 
        public int Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        public string Lab
        {
            get
            {
                return lab;
            }
            set
            {
                lab = value;
            }
        }
        
        public string Rt
        {
            get
            {
                return rt;
            }
            set
            {
                rt = value;
            }
        }
        #endregion

        #region Events
        //Event for å sjekke brukeren har trykket OK-knapp
        public event System.EventHandler ReturningDiagnoses;
        #endregion
	    
        #region Constructor
        public SearchForm(InvertedIndex inInvInd)
        {
            InitializeComponent();
            invInd = inInvInd;
            ResRelatedTo = false;
        }
        #endregion

        #region Action handlers

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Each click makes a new ResultForm, and earlier ones stay open. Show runs first, so
            // ResultForm_Load positions the window before executeQuery fills it.
            ResultForm resultForm = new ResultForm(invInd, this);
            resultForm.Accept += new EventHandler(rf_Accept);
            resultForm.Show(this);
            resultForm.executeQuery(txtSearch.Text);
        }

        //Feltr som starter "RelatedTo" fomen, den kommer opp når en diagnose blir valgt
        private void rf_Accept(object sender, EventArgs e)
        {
            // The sender is the ResultForm whose OK raised Accept, so its Label holds the checked
            // diagnosis.
            ResultForm resultForm = ((ResultForm)(sender));
            Lab = resultForm.Label;
            // Each accepted diagnosis opens its own RelatedToForm, which feeds back through
            // rt_AcceptDiagnoses.
            RelatedToForm rt = new RelatedToForm(Lab);
            rt.AcceptDiagnoses += new EventHandler(rt_AcceptDiagnoses);
            rt.Show();
        }

        //Feltr som sender lab og resRelatedTo tilbake til casen. Når en diagnose er booket    
        private void rt_AcceptDiagnoses(object sender, EventArgs e)
        {
            RelatedToForm rt = ((RelatedToForm)(sender));
            Lab = rt.Label;
            // Both values are copied before the event so that subscribers see them.
            Rt = rt.Rt;
            rt.DialogResult = System.Windows.Forms.DialogResult.OK;
            ResRelatedTo = true;
            // Raised only when someone has subscribed, which avoids a null delegate call.
            if (ReturningDiagnoses != null)
            {
                ReturningDiagnoses(this, System.EventArgs.Empty);
            }
            // Closes only after the subscribers have run and read the properties.
            Close();
        }

        private void cmbSearch_SelectionChangeCommitted_1(object sender, EventArgs e)
        {

        }

        private void cmbSearch_MouseHover(object sender, EventArgs e)
        {
            MessageBox.Show("Hover");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {

        }

        private void txtSearch_TextChanged(object sender, EventArgs e)
        {

        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Both browse handlers open a BrowserForm in the same way and share
            // browserForm_Accept.
            BrowserForm browserForm = new BrowserForm(true, "");
            browserForm.Accept += new EventHandler(browserForm_Accept);
            browserForm.Show(this);
        }

        private void browserForm_Accept(object sender, EventArgs e)
        {
            // Continues the same way as rf_Accept, but takes the label from the BrowserForm.
            BrowserForm bw = ((BrowserForm)(sender));
            Lab = bw.Label;
            RelatedToForm rt = new RelatedToForm(Lab);
            rt.AcceptDiagnoses += new EventHandler(rt_AcceptDiagnoses);
            rt.Show();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            BrowserForm browserForm = new BrowserForm(true, "");
            browserForm.Accept += new EventHandler(browserForm_Accept);
            browserForm.Show(this);
        }

        private void SearchForm_Load(object sender, EventArgs e)
        {
            // Selects the starting hint text so the first keystroke replaces it.
            txtSearch.SelectAll();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The designer also gives this button DialogResult Cancel and makes it the form's
            // CancelButton, so Esc reaches the same handler.
            Close();
        }
        #endregion
    }
}
