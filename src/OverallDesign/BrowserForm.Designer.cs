namespace OverallDesign
{
    partial class BrowserForm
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
            this.tvwNANDA = new System.Windows.Forms.TreeView();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnNic = new System.Windows.Forms.Button();
            this.btnNanda = new System.Windows.Forms.Button();
            this.lblDiag = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tvwNANDA
            // 
            this.tvwNANDA.AllowDrop = true;
            this.tvwNANDA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvwNANDA.HideSelection = false;
            this.tvwNANDA.HotTracking = true;
            this.tvwNANDA.Indent = 40;
            this.tvwNANDA.ItemHeight = 22;
            this.tvwNANDA.Location = new System.Drawing.Point(1, 3);
            this.tvwNANDA.Name = "tvwNANDA";
            this.tvwNANDA.ShowRootLines = false;
            this.tvwNANDA.Size = new System.Drawing.Size(570, 866);
            this.tvwNANDA.TabIndex = 0;
            this.tvwNANDA.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvwNANDA_NodeMouseDoubleClick);
            this.tvwNANDA.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.tvwNANDA_NodeMouseHover);
            this.tvwNANDA.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvwNANDA_NodeMouseClick);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(496, 769);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnNic
            // 
            this.btnNic.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNic.Location = new System.Drawing.Point(496, 798);
            this.btnNic.Name = "btnNic";
            this.btnNic.Size = new System.Drawing.Size(75, 23);
            this.btnNic.TabIndex = 2;
            this.btnNic.Text = "NIC";
            this.btnNic.UseVisualStyleBackColor = true;
            this.btnNic.Visible = false;
            this.btnNic.Click += new System.EventHandler(this.btnNic_Click);
            // 
            // btnNanda
            // 
            this.btnNanda.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnNanda.Location = new System.Drawing.Point(496, 740);
            this.btnNanda.Name = "btnNanda";
            this.btnNanda.Size = new System.Drawing.Size(75, 23);
            this.btnNanda.TabIndex = 3;
            this.btnNanda.Text = "NANDA";
            this.btnNanda.UseVisualStyleBackColor = true;
            this.btnNanda.Visible = false;
            this.btnNanda.Click += new System.EventHandler(this.btnNanda_Click);
            // 
            // lblDiag
            // 
            this.lblDiag.AutoSize = true;
            this.lblDiag.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDiag.ForeColor = System.Drawing.Color.Black;
            this.lblDiag.Location = new System.Drawing.Point(12, 875);
            this.lblDiag.Name = "lblDiag";
            this.lblDiag.Size = new System.Drawing.Size(0, 20);
            this.lblDiag.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(404, 875);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Avbryt";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(485, 875);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // BrowserForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(572, 912);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.lblDiag);
            this.Controls.Add(this.btnNanda);
            this.Controls.Add(this.btnNic);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.tvwNANDA);
            this.Name = "BrowserForm";
            this.Text = "NANDA Diagnoser";
            this.Load += new System.EventHandler(this.BrowserForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TreeView tvwNANDA;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnNic;
        private System.Windows.Forms.Button btnNanda;
        private System.Windows.Forms.Label lblDiag;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
    }
}
