namespace OverallDesign
{
    partial class SearchIntForm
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.txtQuery = new System.Windows.Forms.TextBox();
            this.lswResult = new System.Windows.Forms.ListView();
            this.lblInterv = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(348, 370);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click_1);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(439, 370);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtQuery
            // 
            this.txtQuery.Location = new System.Drawing.Point(37, 25);
            this.txtQuery.Name = "txtQuery";
            this.txtQuery.Size = new System.Drawing.Size(477, 22);
            this.txtQuery.TabIndex = 0;
            this.txtQuery.Text = "Skriv inn ett eller flere søkeord";
            this.txtQuery.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtQuery_MouseClick);
            this.txtQuery.TextChanged += new System.EventHandler(this.txtQuery_TextChanged);
            // 
            // lswResult
            // 
            this.lswResult.Location = new System.Drawing.Point(38, 64);
            this.lswResult.MultiSelect = false;
            this.lswResult.Name = "lswResult";
            this.lswResult.Size = new System.Drawing.Size(476, 239);
            this.lswResult.TabIndex = 3;
            this.lswResult.UseCompatibleStateImageBehavior = false;
            this.lswResult.View = System.Windows.Forms.View.List;
            this.lswResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lswResult_MouseDoubleClick);
            this.lswResult.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lswResult_MouseClick);
            this.lswResult.ItemMouseHover += new System.Windows.Forms.ListViewItemMouseHoverEventHandler(this.lswResult_ItemMouseHover);
            // 
            // lblInterv
            // 
            this.lblInterv.AutoSize = true;
            this.lblInterv.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInterv.Location = new System.Drawing.Point(35, 327);
            this.lblInterv.Name = "lblInterv";
            this.lblInterv.Size = new System.Drawing.Size(0, 20);
            this.lblInterv.TabIndex = 4;
            // 
            // SearchIntForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(547, 416);
            this.Controls.Add(this.lblInterv);
            this.Controls.Add(this.lswResult);
            this.Controls.Add(this.txtQuery);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "SearchIntForm";
            this.Text = "Søk etter behandlingsplantiltak";
            this.Load += new System.EventHandler(this.SearchIntForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TextBox txtQuery;
        private System.Windows.Forms.ListView lswResult;
        private System.Windows.Forms.Label lblInterv;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
