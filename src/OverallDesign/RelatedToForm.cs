using System;
using CarePlan;

namespace OverallDesign
{
    /// <summary>
    /// Picks the cause (r/t) of the diagnosis chosen in SearchForm: ChangeDiagnosisForm over a new
    /// Diagnosis with that label. OK commits the cause through the diagnosis' change event, which
    /// raises AcceptDiagnoses; Label and Rt then hold the diagnosis and its cause.
    /// </summary>
    public class RelatedToForm : ChangeDiagnosisForm
    {
        public event EventHandler AcceptDiagnoses;

        public RelatedToForm(string label) : base(new Diagnosis { Label = label })
        {
            dia.CarePlanEvent += new CarePlanEventHandler(dia_CarePlanEvent);
        }

        private void dia_CarePlanEvent(object sender, CarePlanEventArgs e)
        {
            if (AcceptDiagnoses != null)
                AcceptDiagnoses(this, EventArgs.Empty);
        }
    }
}
