/*
 * Displays help text in a read-only rich text box that fills the form, filled by callers through
 * the public rtxHelp field; its button raises Selected, then closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HelpDisplay
{
	public class HelpForm : System.Windows.Forms.Form
	{
		private IContainer components = null;
		public RichTextBox rtxHelp;
		private Button btnSelect;
		private bool first = true;
		public event EventHandler Selected;

		public HelpForm()
		{
			InitializeComponent();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void Help_Deactivate(object sender, System.EventArgs e)
		{
			if(!first)
				first = false;
		}

		private void Help_Load(object sender, System.EventArgs e)
		{
			// Fixes the window at screen point (600, 0) and returns focus to the owner, which must
			// be set before showing.
			this.SetDesktopLocation(600, 0);
			Owner.Activate();
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			if(Selected != null)
				Selected(this, EventArgs.Empty);
			Close();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.rtxHelp = new System.Windows.Forms.RichTextBox();
			this.btnSelect = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// rtxHelp
			// 
			this.rtxHelp.BackColor = System.Drawing.SystemColors.Info;
			this.rtxHelp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtxHelp.Location = new System.Drawing.Point(0, 0);
			this.rtxHelp.Name = "rtxHelp";
			this.rtxHelp.ReadOnly = true;
			this.rtxHelp.Size = new System.Drawing.Size(453, 718);
			this.rtxHelp.TabIndex = 0;
			this.rtxHelp.Text = "";
			// 
			// btnSelect
			// 
			this.btnSelect.Location = new System.Drawing.Point(347, 12);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(75, 25);
			this.btnSelect.TabIndex = 1;
			this.btnSelect.Text = "Velg";
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// HelpForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(453, 718);
			this.ControlBox = false;
			this.Controls.Add(this.btnSelect);
			this.Controls.Add(this.rtxHelp);
			this.Name = "HelpForm";
			this.Text = "Help";
			this.Deactivate += new System.EventHandler(this.Help_Deactivate);
			this.Load += new System.EventHandler(this.Help_Load);
			this.ResumeLayout(false);
		}
	}
}
