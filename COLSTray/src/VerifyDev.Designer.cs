namespace COLSTray
{
    partial class VerifyDev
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerifyDev));
            this.label1 = new System.Windows.Forms.Label();
            this.uxKey = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.uxModule = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.uxDevice = new System.Windows.Forms.TextBox();
            this.uxOkBtn = new System.Windows.Forms.Button();
            this.uxCancelBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // uxKey
            // 
            resources.ApplyResources(this.uxKey, "uxKey");
            this.uxKey.Name = "uxKey";
            this.uxKey.ReadOnly = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // uxModule
            // 
            resources.ApplyResources(this.uxModule, "uxModule");
            this.uxModule.Name = "uxModule";
            this.uxModule.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // uxDevice
            // 
            resources.ApplyResources(this.uxDevice, "uxDevice");
            this.uxDevice.Name = "uxDevice";
            // 
            // uxOkBtn
            // 
            resources.ApplyResources(this.uxOkBtn, "uxOkBtn");
            this.uxOkBtn.Image = global::COLSTray.Properties.Resources.Save32;
            this.uxOkBtn.Name = "uxOkBtn";
            this.uxOkBtn.UseVisualStyleBackColor = true;
            this.uxOkBtn.Click += new System.EventHandler(this.uxOkBtn_Click);
            // 
            // uxCancelBtn
            // 
            resources.ApplyResources(this.uxCancelBtn, "uxCancelBtn");
            this.uxCancelBtn.Image = global::COLSTray.Properties.Resources.Anuluj32;
            this.uxCancelBtn.Name = "uxCancelBtn";
            this.uxCancelBtn.UseVisualStyleBackColor = true;
            this.uxCancelBtn.Click += new System.EventHandler(this.uxCancelBtn_Click);
            // 
            // VerifyDev
            // 
            this.AcceptButton = this.uxOkBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.uxCancelBtn;
            this.Controls.Add(this.uxCancelBtn);
            this.Controls.Add(this.uxOkBtn);
            this.Controls.Add(this.uxDevice);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.uxModule);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.uxKey);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerifyDev";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox uxKey;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox uxModule;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox uxDevice;
        private System.Windows.Forms.Button uxOkBtn;
        private System.Windows.Forms.Button uxCancelBtn;
    }
}
