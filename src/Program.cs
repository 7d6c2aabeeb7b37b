using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AsistentIT
{
    internal static class Program
    {
        /// <summary>
        /// A stored key is checked online first. With no answer from the server the cached
        /// validation lets the program in while its grace period holds. Otherwise the licence
        /// form is shown, and closing it without a valid licence or trial ends the program.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();

            string clientName = null;
            bool licensed = false;
            string key = LicenseHelper.LoadKey();
            if (!string.IsNullOrEmpty(key))
            {
                LicenseResult result = Task.Run(() => LicenseHelper.ValidateLicenseOnline(key)).Result;
                if (result != null)
                {
                    licensed = result.Valid;
                    clientName = result.ClientName;
                }
                else
                {
                    DateTime? expiresAt;
                    licensed = LicenseHelper.CheckGracePeriod(out expiresAt, out clientName);
                }
            }

            if (!licensed)
            {
                using (var licenseForm = new LicenseForm())
                {
                    if (licenseForm.ShowDialog() != DialogResult.OK || !licenseForm.LicenseValid)
                        return;
                }
                clientName = LicenseHelper.GetCachedClientName();
            }

            Application.Run(new MainForm(clientName));
        }
    }
}
