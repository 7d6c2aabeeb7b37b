/*
 * Shows the activation dialog and reports how it ended through LicenseValid and TrialMode, which
 * the caller reads after the dialog closes. The constructor fills the fields from LicenseHelper.
 * Activation checks the typed key online and, when the server cannot be reached, falls back to the
 * locally cached validation. The trial link starts or resumes the trial. Every successful path
 * sets DialogResult.OK before Close, and FormClosing relies on that.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AsistentIT
{
    public partial class LicenseForm : Form
    {
        /// <summary>
        /// True only after an accepted key, an offline grace-period match or an active trial;
        /// FormClosing resets it to false when the dialog does not end with OK.
        /// </summary>
        public bool LicenseValid { get; private set; }

        /// <summary>
        /// Set only on the trial path, together with LicenseValid, so a caller can tell a trial
        /// from a real activation.
        /// </summary>
        public bool TrialMode { get; private set; }

        public LicenseForm()
        {
            InitializeComponent();
            txtHardwareId.Text = LicenseHelper.GetHardwareId();

            // Prefills the key saved by an earlier activation so it can be checked again with one
            // click; LoadKey returns null for a missing or blank file, which leaves the box empty.
            string savedKey = LicenseHelper.LoadKey();
            if (!string.IsNullOrEmpty(savedKey))
            {
                txtLicenseKey.Text = savedKey;
            }

            // Daca perioada de proba a expirat, ascunde optiunea de continuare fara licenta
            if (LicenseHelper.GetRemainingTrialDays() <= 0
                && System.IO.File.Exists(System.IO.Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "AsistentIT", "license.cache")))
            {
                // GetRemainingTrialDays also returns 0 when the cache file does not exist, so the
                // extra File.Exists check keeps the trial link visible on a first run and hides it
                // only when a cache exists but yields no remaining days.
                btnTrial.Visible = false;
            }
        }

        private async void btnActivate_Click(object sender, EventArgs e)
        {
            string key = txtLicenseKey.Text.Trim();
            // A key that is empty after trimming never reaches the server.
            if (string.IsNullOrEmpty(key))
            {
                SetStatus("Introduceți cheia de licență.", true);
                return;
            }

            // Both inputs stay disabled while the request is awaited so a second click cannot
            // start a parallel validation; every failing branch below enables them again.
            btnActivate.Enabled = false;
            txtLicenseKey.Enabled = false;
            SetStatus("Se verifică licența...", false);

            LicenseResult result = await LicenseHelper.ValidateLicenseOnline(key);

            // A null result means the request threw (no network, timeout or any other exception);
            // a server reply, even a rejection, is never null.
            if (result == null)
            {
                // Serverul nu raspunde — verificam grace period-ul local
                DateTime? expiresAt;
                string storedKey = LicenseHelper.LoadKey();
                // The offline fallback accepts only the exact key already stored on disk (ordinal
                // comparison), and only while CheckGracePeriod finds the last validation within 30
                // days and the cached expiry not yet passed, so a new key cannot be activated
                // offline.
                if (!string.IsNullOrEmpty(storedKey)
                    && string.Equals(storedKey, key, StringComparison.Ordinal)
                    && LicenseHelper.CheckGracePeriod(out expiresAt))
                {
                    LicenseHelper.SaveKey(key);
                    LicenseValid = true;
                    DialogResult = DialogResult.OK;
                    Close();
                    return;
                }

                SetStatus("Nu s-a putut conecta la server. Verificați conexiunea la internet.", true);
                btnActivate.Enabled = true;
                txtLicenseKey.Enabled = true;
                return;
            }

            if (result.Valid)
            {
                LicenseHelper.SaveKey(key);
                LicenseValid = true;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // A reply without a string error_message gets this generic text.
                string msg = result.ErrorMessage ?? "Licență invalidă.";
                SetStatus(msg, true);
                btnActivate.Enabled = true;
                txtLicenseKey.Enabled = true;
            }
        }

        /// <summary>
        /// Errors are shown in dark red and bold, progress text in the normal grey; a new Font is
        /// built on each call.
        /// </summary>
        private void SetStatus(string text, bool isError)
        {
            lblFormStatus.Text = text;
            lblFormStatus.ForeColor = isError ? Color.FromArgb(180, 30, 30) : Color.FromArgb(68, 68, 68);
            lblFormStatus.Font = new Font("Segoe UI", 9F, isError ? FontStyle.Bold : FontStyle.Regular);
        }

        /// <summary>
        /// StartTrialPeriod writes the cache only when none exists, so the trial clock runs from
        /// the first click, or from an earlier online validation's timestamp, and repeat clicks do
        /// not reset it.
        /// </summary>
        private void btnTrial_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Porneste perioada de proba de 30 zile
            LicenseHelper.StartTrialPeriod();

            // With a cache written 12.7 days ago, GetRemainingTrialDays gives 30 - 12 = 18 and the
            // dialog closes in trial mode; at 30 days or more it gives 0 and the message below is
            // shown instead.
            if (LicenseHelper.GetRemainingTrialDays() > 0)
            {
                TrialMode = true;
                LicenseValid = true;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                // Perioada de proba a expirat — arata mesaj
                SetStatus("Perioada de probă a expirat. Introduceți o cheie de licență.", true);
            }
        }

        private void LicenseForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by any other means, such as the title-bar button, leaves LicenseValid false.
            if (DialogResult != DialogResult.OK)
            {
                LicenseValid = false;
            }
        }
    }
}
