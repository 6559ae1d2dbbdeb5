/*
 * Drives ChangeDiagnosisForm, ChooseActivityForm and the chain from SearchForm through ResultForm
 * to RelatedToForm on the filled test database. Each test checks what reaches the diagnosis or the
 * search form at the end. The cause combo box is filled when its list drops down, so Causes opens
 * it before reading the items, and Pick commits a selection after setting it. A chosen cause is
 * stored as " -- rt " followed by the factor.
 */
using System.Linq;
using System.Windows.Forms;
using CarePlan;
using OverallDesign;
using Xunit;

namespace NyKode.Tests
{
    public class FormTests
    {
        static string[] Causes(ChangeDiagnosisForm form)
        {
            ComboBox causes = Ui.Find<ComboBox>(form, "cmbRt");
            Ui.Raise(causes, "OnDropDown", System.EventArgs.Empty);
            return causes.Items.Cast<string>().ToArray();
        }

        static void Pick(ChangeDiagnosisForm form, int cause)
        {
            ComboBox causes = Ui.Find<ComboBox>(form, "cmbRt");
            // The index is set first, so the commit event that follows sees the picked item.
            causes.SelectedIndex = cause;
            Ui.Raise(causes, "OnSelectionChangeCommitted", System.EventArgs.Empty);
        }

        [Fact]
        public void ChangeDiagnosisForm_lists_the_risk_factors_and_OK_stores_the_picked_cause()
        {
            Data.Filled();
            // Risiko for fall has risk factors, so those are the causes the form lists.
            Diagnosis diagnosis = new Diagnosis { Label = "Risiko for fall" };
            int raised = 0;
            diagnosis.CarePlanEvent += delegate { raised++; };
            ChangeDiagnosisForm form = new ChangeDiagnosisForm(diagnosis);
            form.Show();

            // These are the three risk factors stored for this diagnosis, in their stored order.
            Assert.Equal(new[] { "Alder over 65 år", "Svimmelhet og nedsatt balanse", "Urolig omgivelse med mange hindringer" }, Causes(form));
            Pick(form, 1);
            // The preview changes as soon as a cause is picked, before OK is pressed, and shows
            // the label, then " -- rt ", then the factor.
            Assert.Equal("Risiko for fall -- rt Svimmelhet og nedsatt balanse", Ui.Find<RichTextBox>(form, "rtxDiagnoses").Text);
            Ui.Find<Button>(form, "btnOK").PerformClick();

            // OK writes the cause into Rt with its leading space, raises exactly one CarePlanEvent
            // and hides the form.
            Assert.Equal(" -- rt Svimmelhet og nedsatt balanse", diagnosis.Rt);
            Assert.Equal(1, raised);
            Assert.False(form.Visible);
        }

        [Fact]
        public void ChangeDiagnosisForm_lists_the_related_factors_of_a_diagnosis_without_risk_factors_and_OK_without_a_choice_keeps_its_cause()
        {
            Data.Filled();
            // Søvnforstyrrelse has no risk factors, so its related factors are listed instead. Rt
            // already holds a cause and nothing is picked, so OK must leave Rt unchanged.
            Diagnosis diagnosis = new Diagnosis { Label = "Søvnforstyrrelse", Rt = " -- rt Smerter om natten" };
            using (ChangeDiagnosisForm form = new ChangeDiagnosisForm(diagnosis))
            {
                form.Show();
                Assert.Equal(new[] { "Støy og lys i omgivelsene", "Smerter om natten" }, Causes(form));
                Ui.Find<Button>(form, "btnOK").PerformClick();
            }
            Assert.Equal(" -- rt Smerter om natten", diagnosis.Rt);
        }

        [Fact]
        public void ChooseActivityForm_opens_its_layout()
        {
            using (ChooseActivityForm form = new ChooseActivityForm())
            {
                form.Show();
                // The test checks only that the list is visible and lies wholly inside the client
                // area.
                ListView list = Ui.Find<ListView>(form, "listView1");
                Assert.True(list.Visible);
                Assert.True(form.ClientRectangle.Contains(list.Bounds));
            }
        }

        [Fact]
        public void SearchForm_leads_through_ResultForm_and_RelatedToForm_to_ReturningDiagnoses()
        {
            Data.Filled();
            SearchForm search = new SearchForm(Data.Index());
            int returned = 0;
            search.ReturningDiagnoses += delegate { returned++; };
            search.Show();

            // txtSearch is used directly as a public field of SearchForm.
            search.txtSearch.Text = "smerte";
            Ui.Find<Button>(search, "btnSearch").PerformClick();
            ResultForm result = (ResultForm)search.OwnedForms.Single();
            ListView hits = Ui.Find<ListView>(result, "lvwResult");
            Assert.Equal(new[] { "Akutt smerte", "Søvnforstyrrelse", "Ubalansert ernæring: mindre enn kroppens behov" },
                hits.Items.Cast<ListViewItem>().Select(item => item.Text));

            Button ok = Ui.Find<Button>(result, "btnOK");
            // OK with nothing checked must show this message, keep ResultForm visible and open no
            // RelatedToForm.
            Assert.Equal("Du må krysse av for en diagnose, eller trykke \"Avbryt\"", Ui.AnswerMessageBox(ok.PerformClick));
            Assert.True(result.Visible);
            Assert.Empty(Application.OpenForms.OfType<RelatedToForm>());

            // Checking an item unchecks the others, so after this sequence only the last one
            // checked, Akutt smerte, stays checked even though item 2 was set checked before it.
            hits.Items[1].Checked = true;
            hits.Items[1].Checked = false;
            hits.Items[2].Checked = true;
            hits.Items[0].Checked = true;
            Assert.Equal(new[] { "Akutt smerte" }, hits.CheckedItems.Cast<ListViewItem>().Select(item => item.Text));
            ok.PerformClick();
            // RelatedToForm is looked up among the application's open forms.
            RelatedToForm related = Application.OpenForms.OfType<RelatedToForm>().Single();
            // Akutt smerte has a single related factor, which Pick then selects at index 0.
            Assert.Equal(new[] { "Skade fra biologiske, kjemiske eller fysiske påvirkninger" }, Causes(related));
            Pick(related, 0);
            Ui.Find<Button>(related, "btnOK").PerformClick();

            // Exactly one ReturningDiagnoses event must be raised, with the label in Lab and the
            // cause in Rt in the same " -- rt " form a diagnosis uses.
            Assert.Equal(1, returned);
            Assert.Equal("Akutt smerte", search.Lab);
            Assert.Equal(" -- rt Skade fra biologiske, kjemiske eller fysiske påvirkninger", search.Rt);
        }
    }
}
