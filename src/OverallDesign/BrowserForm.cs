/*
 * Shows a dialog in which the user picks a nursing diagnosis or, in the other mode, an
 * intervention from a three-level tree of domain, class and entry read from an attached SQL Server
 * Express database. The mode flag given to the constructor chooses which tree the Load handler
 * builds. Hovering an entry fills a shared help window with its details, and clicking an entry
 * puts its text in a label and enables OK. Choosing by OK, by double-click or from the help window
 * copies the text into Label, raises Accept and closes the form, so subscribers read Label inside
 * their handler.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Data.SqlClient;
using HelpDisplay;

namespace OverallDesign
{
    public partial class BrowserForm : Form
    {
        /// <summary>
        /// One help window per form, created in the constructor and reused by every hover; its
        /// Selected event chooses the entry hovered last.
        /// </summary>
        HelpForm frmHelp;
        /// <summary>
        /// Node under the mouse at the most recent hover, set and read only by the hover handler.
        /// </summary>
        TreeNode nodeSelected;
        /// <summary>
        /// True builds the diagnosis tree, false the intervention tree; it also switches the hover
        /// text between a database lookup and fixed text.
        /// </summary>
        private bool boolNanda;
        /// <summary>
        /// Text of the last level-2 node hovered; frmHelp_Selected takes it as the choice.
        /// </summary>
        private string hoverLabel;

        string label;
        /// <summary>
        /// Holds the chosen entry's text once the form accepts; on input it carries the diagnosis
        /// that the intervention tree and title are built for.
        /// </summary>
        public string Label
        {
            get { return label; }
            set { label = value; }
        }
  
        /// <summary>
        /// StartPosition is Manual, so the caller places the form by setting Location before
        /// showing it. In intervention mode Label must not be null, since btnNic_Click calls
        /// Contains on it during Load.
        /// </summary>
        public BrowserForm(Boolean mode, string Label)
        {
            InitializeComponent();
            boolNanda = mode;

            frmHelp = new HelpForm();
            frmHelp.Selected += new EventHandler(frmHelp_Selected);

            StartPosition = FormStartPosition.Manual;
            this.Label = Label;
			if(boolNanda)
				this.Text = "NANDA diagnoser";
			else
				this.Text = "NIC-tiltak. Diagnose: " + Label;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Levels count from 0, so level 2 is an entry under a domain (0) and a class (1). In
        /// intervention mode a level-2 node gets fixed text; any other node, and every node in
        /// diagnosis mode, goes to the database branch, which writes text only for level 2.
        /// </summary>
        private void tvwNANDA_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            if(frmHelp.Visible)
                frmHelp.rtxHelp.Clear();

            nodeSelected = e.Node;
            if (!boolNanda && nodeSelected.Level == 2)
            {
                hoverLabel = nodeSelected.Text;

                string Intervensjon = nodeSelected.Text;

                string Definisjon = "Pga uklare rettighetsforhold, har det ikke vært mulig å få bruke den norske oversettelsen av NIC. Definisjon og aktiviteter er derfor ikke lagt inn.";
                string Aktiviteter = "";
                // Adds ten numbered lines, each followed by a blank line; for an intervention X
                // the first reads: Aktivitet nr 1 for intervensjon "X".
                for (int i = 1; i <= 10; ++i)
                    Aktiviteter += "Aktivitet nr " + i + " for intervensjon \"" + Intervensjon + "\"\n\n";

                frmHelp.Text = Intervensjon;
                // Setting SelectionFont and then SelectedText inserts at the caret, so each pair
                // appends the next piece in that font after the text written before it.
                frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                frmHelp.rtxHelp.SelectedText = Intervensjon + "\n\n";

                frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                frmHelp.rtxHelp.SelectedText = "\nDefinisjon\n";
                frmHelp.rtxHelp.SelectedText = Definisjon + "\n\n";

                frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                frmHelp.rtxHelp.SelectedText = "\nAktiviteter\n";
                frmHelp.rtxHelp.SelectedText = Aktiviteter;

                // Show(this) makes this form the owner of the help window, so it stays above this
                // form and closes with it.
                if (frmHelp.Visible)
                {
                    frmHelp.Invalidate();
                }
                else frmHelp.Show(this);
            }
            else
            {

                // Same connection string as the tree builders: a user instance of SQL Server
                // Express with the database file attached and multiple active result sets enabled.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
                builder.ConnectionString = "Data Source=.\\SQLEXPRESS;Integrated Security=True;Connect Timeout=30;User Instance=True;MultipleActiveResultSets=True";

                builder.AttachDBFilename = @"C:\Program Files\Microsoft SQL Server\MSSQL.1\MSSQL\Data\NyKode.mdf";

                SqlConnection konn1 = new SqlConnection(builder.ConnectionString);
                try
                {
                    konn1.Open();
                    // Set before the lookup so that choosing from the help window returns this
                    // node's text even if the lookup below fails. A domain or class node leaves it
                    // at the entry hovered last, so that no domain or class is chosen.
                    if (nodeSelected.Level == 2)
                        hoverLabel = nodeSelected.Text;

                    string diag = nodeSelected.Text;


                    if (nodeSelected.Level == 2)
                    {
                        // Reads the NANDA row whose Diagnose equals the node text and takes
                        // columns by position, 1 to 5 and 7, for the name, definition, three
                        // optional sections and class. If no row matches, reading a column throws
                        // and the catch shows the message.
                        SqlCommand komm = new SqlCommand(
                            "select * from NANDA where Diagnose=@diag", konn1);
                        komm.Parameters.AddWithValue("@diag", diag);
                        SqlDataReader datar = komm.ExecuteReader();
                        datar.Read();
                        string NamnDiag = datar[1].ToString();
                        string Def = datar[2].ToString();
                        string Kjenn = datar[3].ToString();
                        string RF = datar[4].ToString();
                        string Relaterte = datar[5].ToString();
                        string Klasse = datar[7].ToString();
                        datar.Close();

                        // Looks up the domain number of the class named in the diagnosis row; only
                        // the first row read is used.
                        komm.CommandText = "Select Klasse.Navn,Klasse.DomeneNr from Klasse,NANDA where Klasse.Navn = @klasse";
                        komm.Parameters.Clear();
                        komm.Parameters.AddWithValue("@klasse", Klasse);
                        datar = komm.ExecuteReader();
                        datar.Read();
                        string NavnKlasse = datar[0].ToString();
                        int omr = (int)datar[1];
                        datar.Close();

                        // omr comes from an int column, so it goes into the query text as a
                        // number; the first row gives the domain name for the heading.
                        komm.CommandText = "Select Domene.Navn from Domene,Klasse where Domene.Nr = " + omr;
                        komm.Parameters.Clear();
                        datar = komm.ExecuteReader();
                        datar.Read();
                        string NavnOmr = datar[0].ToString();

                        frmHelp.Text = NamnDiag;

                        // The heading shows the domain, then the class after a new line, six
                        // spaces and a dash, then the diagnosis, underlined, after twelve spaces
                        // and a dash.
                        frmHelp.rtxHelp.SelectionFont = new Font("Arial", 10, FontStyle.Bold);
                        frmHelp.rtxHelp.SelectionColor = Color.Green;
                        frmHelp.rtxHelp.SelectedText = "\n"+NavnOmr + "\n      -";
                        frmHelp.rtxHelp.SelectedText = NavnKlasse + "\n            -";
                        frmHelp.rtxHelp.SelectionFont = new Font("Arial", 10, FontStyle.Bold | FontStyle.Underline);
                        frmHelp.rtxHelp.SelectedText = NamnDiag+"\n\n";
                  
                        frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                        frmHelp.rtxHelp.SelectedText = "\nDefinisjon\n";
                        frmHelp.rtxHelp.SelectedText = Def ;

                        // Each of the three optional sections is written only when its column text
                        // is non-empty, so a diagnosis without risk factors shows no empty
                        // heading.
                        if (Kjenn.Length != 0)
                        {
                            frmHelp.rtxHelp.SelectionFont = new Font("Arial",12 );
                            frmHelp.rtxHelp.SelectedText = "\nKjennetegn:\n";
                            frmHelp.rtxHelp.SelectedText = Kjenn;
                        }

                        if (RF.Length != 0)
                        {
                            frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                            frmHelp.rtxHelp.SelectedText = "\nRisikofaktorer:\n";
                            frmHelp.rtxHelp.SelectedText = RF;
                        }

                        if (Relaterte.Length != 0)
                        {
                            frmHelp.rtxHelp.SelectionFont = new Font("Arial", 12);
                            frmHelp.rtxHelp.SelectedText = "\nRelaterte faktorer:\n";
                            frmHelp.rtxHelp.SelectedText = Relaterte;
                        }
                        datar.Close();


                        if (frmHelp.Visible)
                        {
                            frmHelp.Invalidate();
                        }
                        else frmHelp.Show(this);
                    }
                }
                catch (Exception ec)
                {
                    // Any failure, including a missing row, ends up here; the finally block closes
                    // the connection in either case.
                    MessageBox.Show(ec.Message);
                }
                finally
                {
                    konn1.Close();
                }
            }

        }

        /// <summary>
        /// Fills the tree with every domain, each domain's classes and each class's interventions,
        /// in three nested reads. Each nesting level runs on its own connection, so the outer
        /// reader stays open while the inner commands run. Called from Load in intervention mode;
        /// nothing here catches a failed open or query.
        /// </summary>
        private void btnNic_Click(object sender, EventArgs e)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.ConnectionString = "Data Source=.\\SQLEXPRESS;Integrated Security=True;Connect Timeout=30;User Instance=True;MultipleActiveResultSets=True";

            builder.AttachDBFilename = @"C:\Program Files\Microsoft SQL Server\MSSQL.1\MSSQL\Data\NyKode.mdf";

            SqlConnection konn1 = new SqlConnection(builder.ConnectionString);
            konn1.Open();

            SqlConnection konn2 = new SqlConnection(builder.ConnectionString);
            konn2.Open();

            SqlConnection konn3 = new SqlConnection(builder.ConnectionString);
            konn3.Open();

            // klas is the class of the diagnosis in Label; it stays empty when Label contains
            // "Frittstående", so then only a class with empty text would be expanded below.
            string klas = "";
            if (!Label.Contains("Frittstående"))
            {
                SqlCommand kommNanda = new SqlCommand("select Klassenavn from NANDA where Diagnose=@diag", konn1);
                kommNanda.Parameters.AddWithValue("@diag", Label);
                SqlDataReader datarNanda = kommNanda.ExecuteReader();
                // The reader datarNanda is never closed. It shares konn1 with the domain query below,
                // which relies on MARS being enabled.
                datarNanda.Read();

                klas = datarNanda[0].ToString();
            }

         
                    SqlCommand komm = new SqlCommand("select Navn,Nr from Domene order by Nr", konn1);
                    SqlDataReader datar1 = komm.ExecuteReader();

                    int omrNr = 1;
                    TreeNode nodeKlasse = null;
                    tvwNANDA.Nodes.Clear();
                    tvwNANDA.BackColor = Color.FromArgb(153,255,255);

                    while (datar1.Read())
                    {

                        omrNr = (int)datar1[1];

                        string domene = datar1[0].ToString();


                        TreeNode nodeDomene = new TreeNode(domene);
                        nodeDomene.ForeColor = Color.Red;
                        tvwNANDA.Nodes.Add(nodeDomene);

                        // Classes of the current domain, selected by the number read from the
                        // domain row.
                        SqlCommand kla = new SqlCommand("select Navn,DomeneNr from Klasse where DomeneNr="
                            + omrNr + "order by DomeneNr", konn2);
                        SqlDataReader datar2 = kla.ExecuteReader();

                        while (datar2.Read())
                        {
                            string klasse = datar2[0].ToString();
                            nodeKlasse = new TreeNode(klasse);
                            nodeKlasse.ForeColor = Color.Green;
                            nodeDomene.Nodes.Add(nodeKlasse);


                            // Interventions of this class, sorted by name, become its level-2 leaf
                            // nodes.
                            SqlCommand interv = new SqlCommand("select Intervensjon from NIC where KlasseNavn=@klasse order by Intervensjon", konn3);
                            interv.Parameters.AddWithValue("@klasse", klasse);
                            SqlDataReader datar3 = interv.ExecuteReader();

                            while (datar3.Read())
                            {
                                string intervensjon = datar3[0].ToString();
                                TreeNode nodeIntervensjon = new TreeNode(intervensjon);
                                nodeKlasse.Nodes.Add(nodeIntervensjon);
                            }
                            datar3.Close();
                        }
                        datar2.Close();

                    }
                 

                    datar1.Close();
                    konn1.Close();
                    konn2.Close();
                    konn3.Close();
              
            //Expanderer alle nodene i tvwNANDA.
            TreeNodeCollection nodes = tvwNANDA.Nodes;
            // Every domain is expanded, but among classes only the one matching klas, so the tree
            // opens at the class of the given diagnosis.
            foreach (TreeNode n in nodes)
            {
                n.Expand();
                //Må også expandere klasse-nodene.
                foreach (TreeNode c in n.Nodes)
                {
                    if (c.Text.Equals(klas))
                        c.Expand();
                }

            }

        }

        /// <summary>
        /// Builds the same three-level tree as btnNic_Click, with diagnoses as leaves and a
        /// different background, and expands only the domains, leaving every class collapsed.
        /// Called from Load in diagnosis mode.
        /// </summary>
        private void btnNanda_Click(object sender, EventArgs e)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.ConnectionString = "Data Source=.\\SQLEXPRESS;Integrated Security=True;Connect Timeout=30;User Instance=True;MultipleActiveResultSets=True";

            builder.AttachDBFilename = @"C:\Program Files\Microsoft SQL Server\MSSQL.1\MSSQL\Data\NyKode.mdf";

            SqlConnection konn1 = new SqlConnection(builder.ConnectionString);
            konn1.Open();

            SqlConnection konn2 = new SqlConnection(builder.ConnectionString);
            konn2.Open();

            SqlConnection konn3 = new SqlConnection(builder.ConnectionString);
            konn3.Open();


            SqlCommand komm = new SqlCommand("select Navn,Nr from Domene order by Nr", konn1);
            SqlDataReader datar1 = komm.ExecuteReader();

            int omrNr = 1;
            TreeNode nodeKlasse = null;
            tvwNANDA.Nodes.Clear();

            while (datar1.Read())
            {

                omrNr = (int)datar1[1];

                string domene = datar1[0].ToString();


                TreeNode nodeDomene = new TreeNode(domene);
                nodeDomene.ForeColor = Color.Red;
                tvwNANDA.Nodes.Add(nodeDomene);

                SqlCommand kla = new SqlCommand("select Navn,DomeneNr from Klasse where DomeneNr="
                    + omrNr + "order by DomeneNr", konn2);
                SqlDataReader datar2 = kla.ExecuteReader();
                tvwNANDA.BackColor = Color.FromArgb(255, 255, 153);
                while (datar2.Read())
                {
                    string klasse = datar2[0].ToString();
                    nodeKlasse = new TreeNode(klasse);
                    nodeKlasse.ForeColor = Color.Green;
                    nodeKlasse.ImageIndex = 5;
                    nodeDomene.Nodes.Add(nodeKlasse);


                    SqlCommand dia = new SqlCommand("select Diagnose from NANDA where KlasseNavn=@klasse order by Diagnose", konn3);
                    dia.Parameters.AddWithValue("@klasse", klasse);
                    SqlDataReader datar3 = dia.ExecuteReader();

                    while (datar3.Read())
                    {
                        string diagnose = datar3[0].ToString();
                        TreeNode nodeDiagnose = new TreeNode(diagnose);
                        nodeKlasse.Nodes.Add(nodeDiagnose);
                    }
                    datar3.Close();
                }
                datar2.Close();
            }


            datar1.Close();
            konn1.Close();
            konn2.Close();
            konn3.Close();

            //Expanderer alle nodene i tvwNANDA.
            TreeNodeCollection nodes = tvwNANDA.Nodes;
            foreach (TreeNode n in nodes)
            {
                n.Expand();
            }
        }

        /// <summary>
        /// Only entries at level 2 or deeper can be chosen; clicking a domain or class leaves the
        /// label and the OK button as they were.
        /// </summary>
        private void tvwNANDA_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TreeNode noden = e.Node;

            if (e.Node.Level > 1)
            {
                
                lblDiag.Text = noden.Text;
                
                btnOK.Enabled = true;
            }

        }

        /// <summary>
        /// Builds the tree for the current mode before the form is first shown.
        /// </summary>
        private void BrowserForm_Load(object sender, EventArgs e)
        {
            if (boolNanda)
                btnNanda_Click(this, e);
            else
               btnNic_Click(this, e);
        }

        /// <summary>
        /// Label is taken from lblDiag, which the single-click handler fills for the same levels.
        /// Accept is raised before Close so handlers can still read the form.
        /// </summary>
        private void tvwNANDA_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {

            if (e.Node.Level > 1)
            {
                Label = lblDiag.Text;

                if (Label.Equals(""))
                    return; //Ingen ting valgt, må lukkes med Avbryt-knapp.
                if (Accept != null)
                    Accept(this, EventArgs.Empty);
                Close();
            }
        }

        /// <summary>
        /// OK has no effect until a click on an entry has put text in the label.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (lblDiag.Text != "")
            {
                Label = lblDiag.Text;
                if (Accept != null)
                    Accept(this, EventArgs.Empty);
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The choice from the help window is the entry last hovered at level 2, not the one
        /// clicked; empty text leaves the form open.
        /// </summary>
        private void frmHelp_Selected(object sender, EventArgs e)
        {

            Label = hoverLabel;

            if (Label.Equals(""))
                return;

            if (Accept != null)
                Accept(this, EventArgs.Empty);
            Close();
        }

        /// <summary>
        /// Raised just before the form closes with a choice; Label then holds the chosen text.
        /// </summary>
        public event EventHandler Accept;

        /// <summary>
        /// Depth-first search by Name that checks a node before its children and the children in
        /// order, returning the first match or null. For roots A and B, a match under A is returned
        /// even when B also matches.
        /// </summary>
        private TreeNode FindNameInTreeView(TreeNode node, String name)
        {
            if (node == null)
                return null;
            else if (node.Name == name)
                return node;
            else
            {
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    TreeNode result = FindNameInTreeView(node.Nodes[i], name);
                    if (result != null)
                        return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Searches each root's subtree in turn and stops at the first root whose subtree has a
        /// match.
        /// </summary>
        private TreeNode FindNameInTreeView(TreeView treeView, String name)
        {
            if (treeView == null)
                return null;
            else
            {
                for (int i = 0; i < treeView.Nodes.Count; i++)
                {
                    TreeNode result = FindNameInTreeView(treeView.Nodes[i], name);
                    if (result != null)
                        return result;
                }
                return null;
            }
        }
    }
}
