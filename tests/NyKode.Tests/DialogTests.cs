/*
 * Opens the search and browse dialogs on the filled test database, then types queries, hovers over
 * and clicks list items and tree nodes. It checks the lists, trees, help text and tooltips the
 * dialogs show, and the label they finally accept. Start has to run before a dialog is built,
 * because it fills the database and returns the index the search dialogs take. BrowserForm takes
 * no index, so its tests call Start only for the data. Dialogs with an Accept event hand their
 * choice to the tests by copying their Label into the accepted field.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HelpDisplay;
using InvInd;
using OverallDesign;
using Xunit;

namespace NyKode.Tests
{
    /// <summary>The dialogs as Program opens them, on the database that the README's setup fills.</summary>
    public class DialogTests
    {
        /// <summary>
        /// Holds the label of the last dialog that raised Accept, and each test reads it after
        /// pressing OK or Velg. xUnit creates a new instance of the class for every test, so it
        /// starts as null each time.
        /// </summary>
        string accepted;

        static InvertedIndex Start()
        {
            Data.Filled();
            return Data.Index();
        }

        /// <summary>
        /// The query is typed only after Show, and the result list is asserted with no search
        /// button pressed, so the text change alone must fill the list.
        /// </summary>
        SearchDiaForm SearchDia(string query)
        {
            SearchDiaForm form = new SearchDiaForm(Start());
            form.Accept += delegate { accepted = form.Label; };
            form.Show();
            Ui.Find<TextBox>(form, "txtQuery").Text = query;
            return form;
        }

        static string[] Texts(ListView list)
        {
            return list.Items.Cast<ListViewItem>().Select(item => item.Text).ToArray();
        }

        /// <summary>
        /// Walks the tree depth first and yields each node's FullPath before the paths of its
        /// children, so a domain comes first, then its class, then that class's diagnoses. The
        /// separator is the TreeView's default backslash.
        /// </summary>
        static IEnumerable<string> Paths(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(node => new[] { node.FullPath }.Concat(Paths(node.Nodes)));
        }

        /// <summary>
        /// Selects the item before the click, so that the single left click at 0,0 applies to it.
        /// </summary>
        static void Click(ListView list, int item)
        {
            list.Items[item].Selected = true;
            Ui.Raise(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        [Fact]
        public void SearchDiaForm_lists_the_diagnoses_of_a_typed_query_and_accepts_the_clicked_one()
        {
            SearchDiaForm form = SearchDia("smerte");
            ListView list = Ui.Find<ListView>(form, "lswResult");
            Assert.Equal(new[] { "Akutt smerte", "Søvnforstyrrelse", "Ubalansert ernæring: mindre enn kroppens behov" }, Texts(list));
            // Index 1 is Søvnforstyrrelse in the list asserted just above.
            Click(list, 1);
            Ui.Find<Button>(form, "btnOK").PerformClick();

            Assert.Equal("Søvnforstyrrelse", accepted);
        }

        [Fact]
        public void The_help_window_shows_each_hovered_diagnosis_and_Velg_accepts_it()
        {
            SearchDiaForm form = SearchDia("smerte");
            ListView list = Ui.Find<ListView>(form, "lswResult");

            // The second hover's text is read from the window captured after the first hover, so
            // hovering another item has to update that same owned window and not open a new one.
            Ui.Raise(list, "OnItemMouseHover", new ListViewItemMouseHoverEventArgs(list.Items[0]));
            HelpForm help = (HelpForm)form.OwnedForms.Single();
            Ui.Raise(list, "OnItemMouseHover", new ListViewItemMouseHoverEventArgs(list.Items[1]));

            string text = help.rtxHelp.Text;
            // The help text opens with the diagnosis's domain and class path, indented one step
            // per level, and then the Definisjon heading.
            Assert.StartsWith("\nFysiologisk: grunnleggende\n      -Fysisk velvære\n            -Søvnforstyrrelse\n\n\nDefinisjon\nTidsbegrenset avbrudd", text);
            Assert.Contains("Relaterte faktorer:\nStøy og lys i omgivelsene\nsmerter om natten", text);
            // Selects the "smerte" prefix inside "smerter" to check that the query word is
            // coloured blue even where it is part of a longer word.
            help.rtxHelp.Select(text.IndexOf("smerter"), "smerte".Length);
            Assert.Equal(Color.Blue.ToArgb(), help.rtxHelp.SelectionColor.ToArgb());

            // Velg must accept the diagnosis hovered last, not the one that opened the window.
            Ui.Find<Button>(help, "btnSelect").PerformClick();
            Assert.Equal("Søvnforstyrrelse", accepted);
        }

        [Fact]
        public void SearchIntForm_lists_the_interventions_of_a_typed_query_and_OK_chooses_the_clicked_one()
        {
            SearchIntForm form = new SearchIntForm(Start());
            form.Show();

            Ui.Find<TextBox>(form, "txtQuery").Text = "Trening";
            ListView list = Ui.Find<ListView>(form, "lswResult");
            Assert.Equal(new[] { "Trening: gangtrening" }, Texts(list));
            Ui.Raise(list, "OnItemMouseHover", new ListViewItemMouseHoverEventArgs(list.Items[0]));
            // The tooltip is a private field, so the test reads it by reflection, and renaming
            // toolTip1 in the form breaks this test.
            ToolTip tip = (ToolTip)typeof(SearchIntForm).GetField("toolTip1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            Assert.StartsWith("Trening: gangtrening\n", tip.GetToolTip(list));
            Click(list, 0);
            Ui.Find<Button>(form, "btnOK").PerformClick();

            // SearchIntForm reports its choice through DialogResult and Label, so the test checks
            // those in place of an Accept event.
            Assert.Equal(DialogResult.OK, form.DialogResult);
            Assert.Equal("Trening: gangtrening", form.Label);
        }

        [Fact]
        public void BrowserForm_in_NANDA_mode_builds_domain_class_and_diagnosis_and_accepts_the_chosen_one()
        {
            Start();
            // true selects NANDA mode, which this test runs with an empty diagnosis label.
            BrowserForm form = new BrowserForm(true, "");
            form.Accept += delegate { accepted = form.Label; };
            form.Show();

            TreeView tree = Ui.Find<TreeView>(form, "tvwNANDA");
            // Domains hold classes and classes hold diagnoses, and a class with no diagnoses, such
            // as Hud og sår, still appears as a node.
            Assert.Equal(new[] {
                "Fysiologisk: grunnleggende", @"Fysiologisk: grunnleggende\Aktivitet og trening",
                @"Fysiologisk: grunnleggende\Ernæring", @"Fysiologisk: grunnleggende\Ernæring\Ubalansert ernæring: mindre enn kroppens behov",
                @"Fysiologisk: grunnleggende\Fysisk velvære", @"Fysiologisk: grunnleggende\Fysisk velvære\Akutt smerte",
                @"Fysiologisk: grunnleggende\Fysisk velvære\Søvnforstyrrelse",
                "Fysiologisk: kompleks", @"Fysiologisk: kompleks\Hud og sår",
                "Sikkerhet", @"Sikkerhet\Risikohåndtering", @"Sikkerhet\Risikohåndtering\Risiko for fall" }, Paths(tree.Nodes));
            // Following the paths above, node 2 is the Sikkerhet domain, its first child is
            // Risikohåndtering, and that class's first child is Risiko for fall.
            TreeNode diagnosis = tree.Nodes[2].Nodes[0].Nodes[0];
            Ui.Raise(tree, "OnNodeMouseClick", new TreeNodeMouseClickEventArgs(diagnosis, MouseButtons.Left, 1, 0, 0));
            Ui.Find<Button>(form, "btnOK").PerformClick();

            Assert.Equal("Risiko for fall", accepted);
        }

        [Fact]
        public void BrowserForm_in_NIC_mode_opens_the_class_of_the_diagnosis_and_Velg_accepts_the_hovered_intervention()
        {
            Start();
            // In NIC mode with a diagnosis label, interventions hang under the classes, and only
            // the class of that diagnosis starts expanded.
            BrowserForm form = new BrowserForm(false, "Risiko for fall");
            form.Accept += delegate { accepted = form.Label; };
            form.Show();

            TreeView tree = Ui.Find<TreeView>(form, "tvwNANDA");
            // Collects the class nodes, the second tree level, from every domain.
            TreeNode[] classes = tree.Nodes.Cast<TreeNode>().SelectMany(domain => domain.Nodes.Cast<TreeNode>()).ToArray();
            Assert.Equal(new[] { "Risikohåndtering" }, classes.Where(node => node.IsExpanded).Select(node => node.Text));
            Assert.Equal(new[] { "Fallforebygging", "Infeksjonsforebygging", "Miljøtilrettelegging: sikkerhet" },
                classes.Single(node => node.IsExpanded).Nodes.Cast<TreeNode>().Select(node => node.Text));

            Ui.Raise(tree, "OnNodeMouseHover", new TreeNodeMouseHoverEventArgs(classes.Single(node => node.IsExpanded).Nodes[0]));
            HelpForm help = (HelpForm)form.OwnedForms.Single();
            Assert.StartsWith("Fallforebygging\n\n\nDefinisjon\n", help.rtxHelp.Text);
            // Hovering the class node after the intervention must not replace the choice, because
            // Velg still has to accept Fallforebygging.
            Ui.Raise(tree, "OnNodeMouseHover", new TreeNodeMouseHoverEventArgs(classes.Single(node => node.IsExpanded)));
            Ui.Find<Button>(help, "btnSelect").PerformClick();
            Assert.Equal("Fallforebygging", accepted);
        }
    }
}
