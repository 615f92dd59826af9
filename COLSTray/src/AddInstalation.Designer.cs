namespace COLSTray
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	
	public partial class AddInstalation : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button uxDodajBtn;
		private System.Windows.Forms.Label label1;
		public System.Windows.Forms.TextBox ClientIDTb;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.TextBox ClientPinTb;
		public System.Windows.Forms.TextBox ClientKeyNumTb;
		private System.Windows.Forms.ToolTip toolTip1;
		public System.Windows.Forms.TextBox AdministratorContactTB;
		private System.Windows.Forms.Label AdministratorContactLabel;
		private System.Windows.Forms.ToolTip ballonTooltip;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ErrorProvider errorProvider1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(COLSTray.AddInstalation));
			this.button1 = new System.Windows.Forms.Button();
			this.uxDodajBtn = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.ClientIDTb = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.ClientPinTb = new System.Windows.Forms.TextBox();
			this.ClientKeyNumTb = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.AdministratorContactLabel = new System.Windows.Forms.Label();
			this.AdministratorContactTB = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.ballonTooltip = new System.Windows.Forms.ToolTip(this.components);
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Image = global::COLSTray.Properties.Resources.Anuluj32;
			this.button1.Name = "button1";
			this.toolTip1.SetToolTip(this.button1, resources.GetString("button1.ToolTip"));
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// uxDodajBtn
			// 
			resources.ApplyResources(this.uxDodajBtn, "uxDodajBtn");
			this.uxDodajBtn.Image = global::COLSTray.Properties.Resources.Save32;
			this.uxDodajBtn.Name = "uxDodajBtn";
			this.toolTip1.SetToolTip(this.uxDodajBtn, resources.GetString("uxDodajBtn.ToolTip"));
			this.uxDodajBtn.UseVisualStyleBackColor = true;
			this.uxDodajBtn.Click += new System.EventHandler(this.uxDodajBtn_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// ClientIDTb
			// 
			resources.ApplyResources(this.ClientIDTb, "ClientIDTb");
			this.ClientIDTb.Name = "ClientIDTb";
			this.ClientIDTb.TextChanged += new System.EventHandler(this.ClientIDTb_TextChanged);
			this.ClientIDTb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ClientIDTb_KeyDown);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// ClientPinTb
			// 
			resources.ApplyResources(this.ClientPinTb, "ClientPinTb");
			this.ClientPinTb.Name = "ClientPinTb";
			this.ClientPinTb.TextChanged += new System.EventHandler(this.ClientIDTb_TextChanged);
			this.ClientPinTb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ClientIDTb_KeyDown);
			// 
			// ClientKeyNumTb
			// 
			resources.ApplyResources(this.ClientKeyNumTb, "ClientKeyNumTb");
			this.ClientKeyNumTb.Name = "ClientKeyNumTb";
			this.ClientKeyNumTb.TextChanged += new System.EventHandler(this.ClientIDTb_TextChanged);
			this.ClientKeyNumTb.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ClientIDTb_KeyDown);
			this.ClientKeyNumTb.Validating += new System.ComponentModel.CancelEventHandler(this.ClientKeyNumTb_Validating);
			// 
			// AdministratorContactLabel
			// 
			resources.ApplyResources(this.AdministratorContactLabel, "AdministratorContactLabel");
			this.AdministratorContactLabel.Name = "AdministratorContactLabel";
			this.toolTip1.SetToolTip(this.AdministratorContactLabel, resources.GetString("AdministratorContactLabel.ToolTip"));
			// 
			// AdministratorContactTB
			// 
			resources.ApplyResources(this.AdministratorContactTB, "AdministratorContactTB");
			this.AdministratorContactTB.Name = "AdministratorContactTB";
			this.ballonTooltip.SetToolTip(this.AdministratorContactTB, resources.GetString("AdministratorContactTB.ToolTip"));
			this.toolTip1.SetToolTip(this.AdministratorContactTB, resources.GetString("AdministratorContactTB.ToolTip1"));
			this.AdministratorContactTB.TextChanged += new System.EventHandler(this.ClientIDTb_TextChanged);
			this.AdministratorContactTB.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ClientIDTb_KeyDown);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// ballonTooltip
			// 
			this.ballonTooltip.IsBalloon = true;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label4);
			this.Controls.Add(this.AdministratorContactTB);
			this.Controls.Add(this.AdministratorContactLabel);
			this.Controls.Add(this.ClientKeyNumTb);
			this.Controls.Add(this.ClientPinTb);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ClientIDTb);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.uxDodajBtn);
			this.Controls.Add(this.button1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "AddInstalation";
			this.ShowIcon = false;
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
