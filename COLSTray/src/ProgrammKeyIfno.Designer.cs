namespace COLSTray
{
    partial class ProgrammKeyIfno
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgrammKeyIfno));
            this.uxInfo = new System.Windows.Forms.Label();
            this.uxCloseBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uxInfo
            // 
            resources.ApplyResources(this.uxInfo, "uxInfo");
            this.uxInfo.Name = "uxInfo";
            // 
            // uxCloseBtn
            // 
            resources.ApplyResources(this.uxCloseBtn, "uxCloseBtn");
            this.uxCloseBtn.Image = global::COLSTray.Properties.Resources.Anuluj32;
            this.uxCloseBtn.Name = "uxCloseBtn";
            this.uxCloseBtn.UseVisualStyleBackColor = true;
            this.uxCloseBtn.Click += new System.EventHandler(this.uxCloseBtn_Click);
            // 
            // ProgrammKeyIfno
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxCloseBtn);
            this.Controls.Add(this.uxInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgrammKeyIfno";
            this.ShowIcon = false;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label uxInfo;
        private System.Windows.Forms.Button uxCloseBtn;
    }
}
