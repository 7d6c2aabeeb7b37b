namespace AsistentIT
{
    partial class LicenseForm
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label lblHeaderTitle;
        private System.Windows.Forms.Label lblHeaderSub;
        private System.Windows.Forms.Label lblHwLabel;
        private System.Windows.Forms.TextBox txtHardwareId;
        private System.Windows.Forms.Label lblKeyLabel;
        private System.Windows.Forms.TextBox txtLicenseKey;
        private RoundedButton btnActivate;
        private System.Windows.Forms.Label lblFormStatus;
        private System.Windows.Forms.Label lblFooter;
        private System.Windows.Forms.LinkLabel btnTrial;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panelHeader = new System.Windows.Forms.Panel();
            lblHeaderTitle = new System.Windows.Forms.Label();
            lblHeaderSub = new System.Windows.Forms.Label();
            lblHwLabel = new System.Windows.Forms.Label();
            txtHardwareId = new System.Windows.Forms.TextBox();
            lblKeyLabel = new System.Windows.Forms.Label();
            txtLicenseKey = new System.Windows.Forms.TextBox();
            btnActivate = new RoundedButton();
            lblFormStatus = new System.Windows.Forms.Label();
            lblFooter = new System.Windows.Forms.Label();
            panelHeader.SuspendLayout();
            SuspendLayout();
            //
            // panelHeader
            //
            panelHeader.BackColor = System.Drawing.Color.FromArgb(25, 75, 155);
            panelHeader.Controls.Add(lblHeaderTitle);
            panelHeader.Controls.Add(lblHeaderSub);
            panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            panelHeader.Location = new System.Drawing.Point(0, 0);
            panelHeader.Name = "panelHeader";
            panelHeader.Size = new System.Drawing.Size(480, 90);
            panelHeader.TabIndex = 0;
            //
            // lblHeaderTitle
            //
            lblHeaderTitle.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            lblHeaderTitle.ForeColor = System.Drawing.Color.White;
            lblHeaderTitle.Location = new System.Drawing.Point(30, 12);
            lblHeaderTitle.Name = "lblHeaderTitle";
            lblHeaderTitle.Size = new System.Drawing.Size(420, 38);
            lblHeaderTitle.TabIndex = 0;
            lblHeaderTitle.Text = "Activare Licență";
            lblHeaderTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblHeaderSub
            //
            lblHeaderSub.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblHeaderSub.ForeColor = System.Drawing.Color.FromArgb(200, 215, 240);
            lblHeaderSub.Location = new System.Drawing.Point(30, 50);
            lblHeaderSub.Name = "lblHeaderSub";
            lblHeaderSub.Size = new System.Drawing.Size(420, 25);
            lblHeaderSub.TabIndex = 1;
            lblHeaderSub.Text = "Introduceți cheia de licență primită de la Mihai Exemplu";
            lblHeaderSub.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // lblHwLabel
            //
            lblHwLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblHwLabel.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            lblHwLabel.Location = new System.Drawing.Point(34, 110);
            lblHwLabel.Name = "lblHwLabel";
            lblHwLabel.Size = new System.Drawing.Size(160, 22);
            lblHwLabel.TabIndex = 1;
            lblHwLabel.Text = "ID Hardware (PC):";
            //
            // txtHardwareId
            //
            txtHardwareId.BackColor = System.Drawing.Color.FromArgb(240, 242, 245);
            txtHardwareId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtHardwareId.Font = new System.Drawing.Font("Consolas", 11F);
            txtHardwareId.ForeColor = System.Drawing.Color.FromArgb(80, 80, 80);
            txtHardwareId.Location = new System.Drawing.Point(34, 135);
            txtHardwareId.Name = "txtHardwareId";
            txtHardwareId.ReadOnly = true;
            txtHardwareId.Size = new System.Drawing.Size(410, 30);
            txtHardwareId.TabIndex = 2;
            //
            // lblKeyLabel
            //
            lblKeyLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            lblKeyLabel.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            lblKeyLabel.Location = new System.Drawing.Point(34, 180);
            lblKeyLabel.Name = "lblKeyLabel";
            lblKeyLabel.Size = new System.Drawing.Size(160, 22);
            lblKeyLabel.TabIndex = 3;
            lblKeyLabel.Text = "Cheie de licență:";
            //
            // txtLicenseKey
            //
            txtLicenseKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            txtLicenseKey.Font = new System.Drawing.Font("Consolas", 12F);
            txtLicenseKey.ForeColor = System.Drawing.Color.FromArgb(30, 30, 30);
            txtLicenseKey.Location = new System.Drawing.Point(34, 205);
            txtLicenseKey.Name = "txtLicenseKey";
            txtLicenseKey.Size = new System.Drawing.Size(410, 31);
            txtLicenseKey.TabIndex = 4;
            //
            // btnActivate
            //
            btnActivate.BackColor = System.Drawing.Color.FromArgb(25, 75, 155);
            btnActivate.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            btnActivate.ForeColor = System.Drawing.Color.White;
            btnActivate.Location = new System.Drawing.Point(34, 260);
            btnActivate.Name = "btnActivate";
            btnActivate.Size = new System.Drawing.Size(410, 50);
            btnActivate.TabIndex = 5;
            btnActivate.Text = "Activare";
            btnActivate.UseVisualStyleBackColor = false;
            btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            //
            // lblFormStatus
            //
            lblFormStatus.Font = new System.Drawing.Font("Segoe UI", 9F);
            lblFormStatus.ForeColor = System.Drawing.Color.FromArgb(68, 68, 68);
            lblFormStatus.Location = new System.Drawing.Point(34, 320);
            lblFormStatus.Name = "lblFormStatus";
            lblFormStatus.Size = new System.Drawing.Size(410, 50);
            lblFormStatus.TabIndex = 6;
            lblFormStatus.Text = "";
            //
            // btnTrial
            //
            btnTrial = new System.Windows.Forms.LinkLabel();
            btnTrial.Font = new System.Drawing.Font("Segoe UI", 9F);
            btnTrial.Location = new System.Drawing.Point(34, 375);
            btnTrial.Name = "btnTrial";
            btnTrial.Size = new System.Drawing.Size(410, 22);
            btnTrial.TabIndex = 8;
            btnTrial.Text = "Continuare fără licență (mod de probă 30 zile)";
            btnTrial.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btnTrial.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.btnTrial_LinkClicked);
            //
            // lblFooter
            //
            lblFooter.Font = new System.Drawing.Font("Segoe UI", 7.5F);
            lblFooter.ForeColor = System.Drawing.SystemColors.GrayText;
            lblFooter.Location = new System.Drawing.Point(34, 405);
            lblFooter.Name = "lblFooter";
            lblFooter.Size = new System.Drawing.Size(410, 20);
            lblFooter.TabIndex = 7;
            lblFooter.Text = "Contact: Mihai Exemplu — 0 600-0-00-00";
            lblFooter.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // LicenseForm
            //
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(480, 440);
            Controls.Add(btnTrial);
            Controls.Add(lblFooter);
            Controls.Add(lblFormStatus);
            Controls.Add(btnActivate);
            Controls.Add(txtLicenseKey);
            Controls.Add(lblKeyLabel);
            Controls.Add(txtHardwareId);
            Controls.Add(lblHwLabel);
            Controls.Add(panelHeader);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LicenseForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "AsistentIT — Activare Licență";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LicenseForm_FormClosing);
            panelHeader.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
