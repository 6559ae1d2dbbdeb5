namespace OverallDesign
{
    partial class ChangeDiagnosisForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbl = new System.Windows.Forms.Label();
            this.cmbRt = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.rtxDiagnoses = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbl
            // 
            this.lbl.AutoSize = true;
            this.lbl.Location = new System.Drawing.Point(12, 9);
            this.lbl.Name = "lbl";
            this.lbl.Size = new System.Drawing.Size(72, 17);
            this.lbl.TabIndex = 0;
            this.lbl.Text = "Diagnose:";
            // 
            // cmbRt
            // 
            this.cmbRt.FormattingEnabled = true;
            this.cmbRt.Location = new System.Drawing.Point(12, 172);
            this.cmbRt.Name = "cmbRt";
            this.cmbRt.Size = new System.Drawing.Size(448, 24);
            this.cmbRt.TabIndex = 0;
            this.cmbRt.SelectionChangeCommitted += new System.EventHandler(this.cmbRt_SelectionChangeCommitted);
            this.cmbRt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cmbRt_KeyUp);
            this.cmbRt.DropDown += new System.EventHandler(this.cmbRt_DropDown);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(294, 224);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(375, 224);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // rtxDiagnoses
            // 
            this.rtxDiagnoses.Enabled = false;
            this.rtxDiagnoses.Location = new System.Drawing.Point(12, 29);
            this.rtxDiagnoses.Name = "rtxDiagnoses";
            this.rtxDiagnoses.Size = new System.Drawing.Size(448, 87);
            this.rtxDiagnoses.TabIndex = 4;
            this.rtxDiagnoses.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 142);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(275, 17);
            this.label1.TabIndex = 5;
            this.label1.Text = "Skriv inn eller velg etiologi (årsak) fra lista:";
            // 
            // ChangeDiagnosisForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(482, 261);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rtxDiagnoses);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cmbRt);
            this.Controls.Add(this.lbl);
            this.Name = "ChangeDiagnosisForm";
            this.Text = "Endre årsak/bakgrunn for diagnose";
            this.Load += new System.EventHandler(this.ChangeDiagnosisForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbl;
        private System.Windows.Forms.ComboBox cmbRt;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RichTextBox rtxDiagnoses;
        private System.Windows.Forms.Label label1;
    }
}
