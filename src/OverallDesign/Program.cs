using System;
using System.Windows.Forms;
using CarePlan;
using InvInd;

namespace OverallDesign
{
    static class Program
    {
        /// <summary>
        /// Builds the index from the database and runs the dialog that the first argument names:
        /// diagnose (also with no argument), tiltak, nanda, nic &lt;diagnose&gt; or endre &lt;diagnose&gt;.
        /// What the user chose goes to standard output.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            InvertedIndex invInd = new InvertedIndex();
            invInd.extractTerms();
            invInd.extractTermsNIC();

            string command = args.Length > 0 ? args[0] : "diagnose";
            string diagnosisLabel = args.Length > 1 ? args[1] : "";
            switch (command)
            {
                case "tiltak":
                    SearchIntForm searchInt = new SearchIntForm(invInd);
                    if (searchInt.ShowDialog() == DialogResult.OK)
                        Console.WriteLine(searchInt.Label);
                    break;
                case "nanda":
                case "nic":
                    BrowserForm browser = new BrowserForm(command == "nanda", diagnosisLabel);
                    browser.Accept += delegate { Console.WriteLine(browser.Label); };
                    Application.Run(browser);
                    break;
                case "endre":
                    Diagnosis diagnosis = new Diagnosis { Label = diagnosisLabel };
                    diagnosis.CarePlanEvent += delegate { Console.WriteLine(diagnosis.Label + diagnosis.Rt); };
                    Application.Run(new ChangeDiagnosisForm(diagnosis));
                    break;
                default:
                    SearchDiaForm searchDia = new SearchDiaForm(invInd);
                    searchDia.Accept += delegate { Console.WriteLine(searchDia.Label); };
                    Application.Run(searchDia);
                    break;
            }
        }
    }
}
