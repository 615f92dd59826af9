namespace COLSTray
{
    partial class Advanced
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Advanced));
            this.label1 = new System.Windows.Forms.Label();
            this.uxServerSQL = new System.Windows.Forms.TextBox();
            this.uxRegisterBtn = new System.Windows.Forms.Button();
            this.uxSaveBtn = new System.Windows.Forms.Button();
            this.uxCancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // uxServerSQL
            // 
            resources.ApplyResources(this.uxServerSQL, "uxServerSQL");
            this.uxServerSQL.Name = "uxServerSQL";
            // 
            // uxRegisterBtn
            // 
            resources.ApplyResources(this.uxRegisterBtn, "uxRegisterBtn");
            this.uxRegisterBtn.Image = global::COLSTray.Properties.Resources.Rpttoo32;
            this.uxRegisterBtn.Name = "uxRegisterBtn";
            this.uxRegisterBtn.UseVisualStyleBackColor = true;
            this.uxRegisterBtn.Click += new System.EventHandler(this.uxRegisterBtn_Click);
            // 
            // uxSaveBtn
            // 
            resources.ApplyResources(this.uxSaveBtn, "uxSaveBtn");
            this.uxSaveBtn.Image = global::COLSTray.Properties.Resources.Save32;
            this.uxSaveBtn.Name = "uxSaveBtn";
            this.uxSaveBtn.UseVisualStyleBackColor = true;
            this.uxSaveBtn.Click += new System.EventHandler(this.uxSaveBtn_Click);
            // 
            // uxCancelBtn
            // 
            resources.ApplyResources(this.uxCancelBtn, "uxCancelBtn");
            this.uxCancelBtn.Image = global::COLSTray.Properties.Resources.Anuluj32;
            this.uxCancelBtn.Name = "uxCancelBtn";
            this.uxCancelBtn.UseVisualStyleBackColor = true;
            this.uxCancelBtn.Click += new System.EventHandler(this.uxCancelBtn_Click);
            // 
            // Advanced
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxCancelBtn);
            this.Controls.Add(this.uxSaveBtn);
            this.Controls.Add(this.uxRegisterBtn);
            this.Controls.Add(this.uxServerSQL);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Advanced";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox uxServerSQL;
        private System.Windows.Forms.Button uxRegisterBtn;
        private System.Windows.Forms.Button uxSaveBtn;
        private System.Windows.Forms.Button uxCancelBtn;
    }
}
