/*
 * Shows a form with one empty list view, built by the designer layout.
 */
using System.Windows.Forms;

namespace OverallDesign
{
    public partial class ChooseActivityForm : Form
    {
        public ChooseActivityForm()
        {
            InitializeComponent();
        }
    }
}
