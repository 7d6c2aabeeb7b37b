using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static AsistentIT.Tests.FormDriver;

namespace AsistentIT.Tests
{
    public class LicenseTests
    {
        private static readonly string CacheFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AsistentIT", "license.cache");

        public LicenseTests()
        {
            LicenseHelper.ClearLicense();
        }

        /// <summary>Writes the cache as SaveCachedValidation does: last validation | expiry | client name.</summary>
        private static void WriteCache(DateTime lastValidation, DateTime? expiresAt = null, string clientName = null)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(CacheFile));
            File.WriteAllText(CacheFile, lastValidation.ToString("o") + "|" +
                (expiresAt.HasValue ? expiresAt.Value.ToString("o") : "") + "|" + clientName);
        }

        [Fact]
        public void Activate_ShowsTheServersRefusalAndStoresNoKey()
        {
            using (var form = Show(new LicenseForm()))
            {
                var key = Find<TextBox>(form, "txtLicenseKey");
                var activate = Find<Button>(form, "btnActivate");
                var status = Find<Label>(form, "lblFormStatus");
                key.Text = "ABCD-1234-EFGH";
                activate.PerformClick();
                Assert.False(activate.Enabled);

                Assert.True(Pump(() => activate.Enabled, 20000), status.Text);
                Assert.Contains("ABCD-1234-EFGH", status.Text);
                Assert.True(form.Visible);
                Assert.True(key.Enabled);
                Assert.False(form.LicenseValid);
                Assert.Null(LicenseHelper.LoadKey());
            }
        }

        [Fact]
        public void Activate_WithEmptyKey_AsksForTheKeyAndSendsNothing()
        {
            using (var form = Show(new LicenseForm()))
            {
                Find<TextBox>(form, "txtLicenseKey").Text = "   ";
                Find<Button>(form, "btnActivate").PerformClick();

                Assert.Equal("Introduceți cheia de licență.", Find<Label>(form, "lblFormStatus").Text);
                Assert.True(Find<Button>(form, "btnActivate").Enabled);
            }
        }

        [Fact]
        public void Trial_OnAFreshDataFolder_Gives30Days()
        {
            using (var form = new LicenseForm())
            {
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) => { timer.Stop(); ClickLink(Find<LinkLabel>(form, "btnTrial")); };
                timer.Start();

                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.True(form.TrialMode);
                Assert.True(form.LicenseValid);
                Assert.Equal(30, LicenseHelper.GetRemainingTrialDays());
            }
        }

        [Fact]
        public void Trial_StartedOver30DaysAgo_IsHiddenAndLetsNobodyIn()
        {
            WriteCache(DateTime.UtcNow.AddDays(-31));
            using (var form = Show(new LicenseForm()))
            {
                var trial = Find<LinkLabel>(form, "btnTrial");
                Assert.False(trial.Visible);

                ClickLink(trial);
                Assert.Equal("Perioada de probă a expirat. Introduceți o cheie de licență.", Find<Label>(form, "lblFormStatus").Text);
                Assert.False(form.LicenseValid);
                Assert.NotEqual(DialogResult.OK, form.DialogResult);
                Assert.Equal(0, LicenseHelper.GetRemainingTrialDays());
            }
        }

        [Fact]
        public void GracePeriod_HoldsForARecentValidationOnly()
        {
            WriteCache(DateTime.UtcNow.AddDays(-2), null, "Cabinet Test");
            Assert.True(LicenseHelper.CheckGracePeriod(out DateTime? expiresAt, out string clientName));
            Assert.Null(expiresAt);
            Assert.Equal("Cabinet Test", clientName);

            WriteCache(DateTime.UtcNow.AddDays(-2), DateTime.UtcNow.AddDays(-1));
            Assert.False(LicenseHelper.CheckGracePeriod(out expiresAt));

            WriteCache(DateTime.UtcNow.AddDays(-31), DateTime.UtcNow.AddDays(100));
            Assert.False(LicenseHelper.CheckGracePeriod(out expiresAt));
        }
    }
}
