namespace OverallDesign
{
    partial class ChooseActivityForm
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
            this.listView1 = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // listView1
            // 
            this.listView1.Location = new System.Drawing.Point(29, 71);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(468, 236);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            // 
            // ChooseActivityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(530, 341);
            this.Controls.Add(this.listView1);
            this.Name = "ChooseActivitiesForm";
            this.Text = "ChooseActivitiesForm";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.ListView listView1;
    }
}
