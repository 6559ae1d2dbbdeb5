namespace OverallDesign
{
    partial class ResultForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResultForm));
            this.lvwResult = new System.Windows.Forms.ListView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvwResult
            // 
            this.lvwResult.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(this.lvwResult, "lvwResult");
            this.lvwResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwResult.CheckBoxes = true;
            this.lvwResult.HotTracking = true;
            this.lvwResult.HoverSelection = true;
            this.lvwResult.MultiSelect = false;
            this.lvwResult.Name = "lvwResult";
            this.lvwResult.UseCompatibleStateImageBehavior = false;
            this.lvwResult.View = System.Windows.Forms.View.List;
            this.lvwResult.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.lvwResult_ItemMouseHover);
            this.lvwResult.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwResult_ItemCheck);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ResultForm
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lvwResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.Name = "ResultForm";
            this.Click += new System.EventHandler(this.btnOK_Click);
            this.Load += new System.EventHandler(this.ResultForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView lvwResult;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
