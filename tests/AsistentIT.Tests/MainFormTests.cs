using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Xunit;
using static AsistentIT.Tests.FormDriver;

namespace AsistentIT.Tests
{
    public class MainFormTests
    {
        private const string MoldSignDir = "/Program Files (x86)/STISC/MoldSign/";
        private const string EPassExe = "/Program Files (x86)/EnterSafe/ePass2003/ePassCertd_2003.exe";
        private const string FirefoxExe = "/Program Files/Mozilla Firefox/firefox.exe";
        private static readonly string[] ButtonNames =
        {
            "btnResetSignature", "btnResetPrinter", "btnResetBrowser", "btnCheckInternet",
            "btnResetNetwork", "btnCleanPC", "btnRestartPC", "btnAssistTelviro"
        };

        private static readonly string StubLog = Environment.GetEnvironmentVariable("ASISTENTIT_STUB_LOG");

        private static string Status(MainForm form) => Find<Label>(form, "lblStatus").Text;

        private static bool AllEnabled(MainForm form) => ButtonNames.All(n => Find<Button>(form, n).Enabled);

        /// <summary>Clicks the button and pumps until the job has turned the buttons back on.</summary>
        private static void RunJob(MainForm form, string button, int timeoutMs)
        {
            Find<Button>(form, button).PerformClick();
            Assert.True(Pump(() => AllEnabled(form), timeoutMs), "the job did not end: " + Status(form));
        }

        private static int[] Ids(string name) => Process.GetProcessesByName(name).Select(p => p.Id).ToArray();

        /// <summary>Ends, by id, the processes of these names that were not running before the test.</summary>
        private static void EndStarted(int[] before, params string[] names)
        {
            foreach (string name in names)
                foreach (Process p in Process.GetProcessesByName(name).Where(p => !before.Contains(p.Id)))
                    try { p.Kill(); p.WaitForExit(2000); } catch { }
        }

        private static string[] LogLines() => File.Exists(StubLog) ? File.ReadAllLines(StubLog) : new string[0];

        [Theory]
        [InlineData("Cabinet Dr. Popescu", "Cabinet Dr. Popescu")]
        [InlineData(null, "—")]
        public void Help_ShowsVersionAndLicensedClient(string clientName, string shown)
        {
            using (var form = Show(new MainForm(clientName)))
            {
                List<string> texts = null;
                AnswerDialog("Despre AsistentIT", "OK", dlg => texts = Texts(dlg));
                Find<Button>(form, "btnInfo").PerformClick();

                string version = typeof(MainForm).Assembly.GetName().Version.ToString(3);
                Assert.Contains("Versiune " + version, texts);
                Assert.Equal(shown, texts[texts.IndexOf("Licențiat pentru:") + 1]);
            }
        }

        [Fact]
        public void ResetSignature_RestartsTokenServiceAndSignatureServer()
        {
            int[] running = Ids("MoldSignServer").Concat(Ids("ePassCertd_2003")).ToArray();
            var started = new[] { Process.Start(MoldSignDir + "MoldSignServer"), Process.Start(EPassExe) };
            int[] before = started.Select(p => p.Id).ToArray();
            try
            {
                using (var form = Show(new MainForm()))
                {
                    RunJob(form, "btnResetSignature", 60000);

                    Assert.Equal("Status: Semnătura electronică a fost resetată cu succes.", Status(form));
                    Assert.NotEmpty(Ids("MoldSignServer").Except(before));
                    Assert.NotEmpty(Ids("ePassCertd_2003").Except(before));
                }
            }
            finally
            {
                EndStarted(running, "MoldSignServer", "ePassCertd_2003");
            }
        }

        [Fact]
        public void ResetBrowser_ClearsFirefoxCacheAndRestartsIt()
        {
            string profile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                "Mozilla", "Firefox", "Profiles", "test.default");
            Directory.CreateDirectory(Path.Combine(profile, "cache2", "entries"));
            File.WriteAllText(Path.Combine(profile, "cache2", "entries", "A1"), "cached page");
            int[] running = Ids("firefox");
            Process firefox = Process.Start(FirefoxExe);
            try
            {
                using (var form = Show(new MainForm()))
                {
                    RunJob(form, "btnResetBrowser", 60000);

                    Assert.Equal("Status: Cache șters și browser repornit (Mozilla Firefox).", Status(form));
                    Assert.False(Directory.Exists(Path.Combine(profile, "cache2")));
                    Assert.True(Directory.Exists(profile));
                    Assert.NotEmpty(Ids("firefox").Except(new[] { firefox.Id }));
                }
            }
            finally
            {
                EndStarted(running, "firefox");
            }
        }

        [Fact]
        public void ResetBrowser_WithNoBrowserOpen_DoesNothing()
        {
            using (var form = Show(new MainForm()))
            {
                Find<Button>(form, "btnResetBrowser").PerformClick();

                Assert.Equal("Status: Niciun browser deschis. Nu este nevoie de resetare.", Status(form));
                Assert.True(AllEnabled(form));
            }
        }

        [Fact]
        public void ResetPrinter_WithoutServiceManager_ReportsThatTheSpoolerDidNotStop()
        {
            using (var form = Show(new MainForm()))
            {
                RunJob(form, "btnResetPrinter", 30000);

                Assert.StartsWith("Eroare: Serviciul de imprimare nu s-a oprit.", Status(form));
            }
        }

        [Fact]
        public void CheckInternet_ShowsWorkingConnectionAndTheAddress()
        {
            using (var form = Show(new MainForm()))
            {
                List<string> texts = null;
                string bigLabel = null;
                AnswerDialog("Verificare Internet", "OK", dlg =>
                {
                    texts = Texts(dlg);
                    bigLabel = dlg.Controls.OfType<Label>().First(l => l.Font.Size == 26f).Text;
                });
                RunJob(form, "btnCheckInternet", 30000);

                Assert.Contains("Conexiune funcțională ✓", texts);
                bool defaultRoute = File.ReadAllLines("/proc/net/route").Skip(1)
                    .Any(l => l.Split('\t')[1] == "00000000");
                if (defaultRoute)
                    Assert.True(IPAddress.TryParse(bigLabel, out IPAddress ip) && ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork, bigLabel);
                Assert.Equal("Status: Verificare finalizată.", Status(form));
            }
        }

        [Fact]
        public void ResetNetwork_RunsTheFourCommandsInOrder_OrNothingWhenCancelled()
        {
            File.WriteAllText(StubLog, "");
            using (var form = Show(new MainForm()))
            {
                AnswerDialog("Resetare rețea", "Anulare");
                Find<Button>(form, "btnResetNetwork").PerformClick();
                Assert.Equal("Status: Aștept comandă ...", Status(form));
                Assert.Empty(LogLines());

                AnswerDialog("Resetare rețea", "Continuare");
                RunJob(form, "btnResetNetwork", 60000);
                Assert.Equal(new[] { "ipconfig /release", "ipconfig /flushdns", "netsh winsock reset", "ipconfig /renew" }, LogLines());
                Assert.StartsWith("Status: Rețeaua a fost resetată.", Status(form));
            }
        }

        [Fact]
        public void CleanPC_DeletesTempFilesAndReportsThemFreed_OrKeepsThemWhenCancelled()
        {
            string temp = Path.GetTempPath();
            // The clean job empties the temp folder: only a folder of this run may be it.
            Assert.Equal(Environment.GetEnvironmentVariable("TMPDIR").TrimEnd('/'), temp.TrimEnd('/'));
            Assert.NotEqual("/tmp", temp.TrimEnd('/'));
            File.WriteAllText(StubLog, "");
            string big = Path.Combine(temp, "big.tmp"), nested = Path.Combine(temp, "sub", "nested.tmp");
            Directory.CreateDirectory(Path.GetDirectoryName(nested));
            File.WriteAllBytes(big, new byte[2 * 1024 * 1024]);
            File.WriteAllBytes(nested, new byte[1024 * 1024]);

            using (var form = Show(new MainForm()))
            {
                AnswerDialog("Curățare calculator", "Anulare");
                RunJob(form, "btnCleanPC", 30000);
                Assert.Equal("Status: Curățare anulată.", Status(form));
                Assert.True(File.Exists(big) && File.Exists(nested));

                List<string> texts = null;
                AnswerDialog("Curățare calculator", "Curăță", dlg => texts = Texts(dlg));
                RunJob(form, "btnCleanPC", 30000);
                Assert.Contains("3 MB", texts);
                Assert.StartsWith("Status: S-au eliberat 3 MB.", Status(form));
                Assert.False(File.Exists(big) || Directory.Exists(Path.Combine(temp, "sub")));
                Assert.True(Directory.Exists(temp));
                Assert.Contains(LogLines(), l => l.StartsWith("cmd.exe /c rd /s /q"));
            }
        }

        [Fact]
        public void RestartPC_SecondClickCancelsTheCountdown()
        {
            File.WriteAllText(StubLog, "");
            using (var form = Show(new MainForm()))
            {
                var restart = Find<Button>(form, "btnRestartPC");
                restart.PerformClick();
                Assert.Equal("Anulare restart", restart.Text);
                Assert.False(Find<Button>(form, "btnCleanPC").Enabled);
                Pump(() => false, 1500);
                restart.PerformClick();

                Assert.True(Pump(() => Status(form) == "Status: Restart anulat.", 3000), Status(form));
                Assert.Equal("Restart calculator", restart.Text);
                Assert.True(AllEnabled(form));
                Assert.Empty(LogLines());
            }
        }

        [Fact]
        public void RestartPC_AfterTheCountdown_CallsShutdown()
        {
            File.WriteAllText(StubLog, "");
            using (var form = Show(new MainForm()))
            {
                Find<Button>(form, "btnRestartPC").PerformClick();
                Assert.StartsWith("Calculatorul se va restarta în 30 secunde.", Status(form));
                Assert.False(Pump(() => LogLines().Length > 0, 27000));

                Assert.True(Pump(() => LogLines().Length > 0, 8000));
                Assert.Equal(new[] { "shutdown /r /t 0" }, LogLines());
            }
        }

        [Fact]
        public void AssistTelviro_ShowsPhoneAndAnyDeskNotInstalled()
        {
            using (var form = Show(new MainForm()))
            {
                List<string> texts = null;
                AnswerDialog("Asistență Telviro", "OK", dlg => texts = Texts(dlg));
                Find<Button>(form, "btnAssistTelviro").PerformClick();

                Assert.Contains("0 600-0-00-00", texts);
                Assert.Contains("AnyDesk nu este instalat.", texts);
            }
        }

        [Fact]
        public void AssistTelviro_WithAnyDeskInstalled_ShowsItsIdAndOpensIt()
        {
            string saved = Environment.CurrentDirectory;
            string work = Path.Combine(Path.GetTempPath(), "work");
            Directory.CreateDirectory(work);
            // Mono reads the Windows path as one file name in the working folder; touch lays it
            // there as that one name, which MONO_IOMAP would not let this process do.
            Process.Start(new ProcessStartInfo("touch", @"""C:\Program Files (x86)\AnyDesk\AnyDesk.exe""")
                { WorkingDirectory = work, UseShellExecute = false }).WaitForExit();
            string conf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "AnyDesk");
            Directory.CreateDirectory(conf);
            File.WriteAllText(Path.Combine(conf, "system.conf"), "ad.role=default\nad.anynet.id=482915736\n");
            int[] running = Ids("AnyDesk");
            Environment.CurrentDirectory = work;
            try
            {
                using (var form = Show(new MainForm()))
                {
                    List<string> texts = null;
                    AnswerDialog("Asistență Telviro", "OK", dlg =>
                    {
                        texts = Texts(dlg);
                        dlg.Controls.OfType<Button>().First(b => b.Text == "Deschide AnyDesk").PerformClick();
                    });
                    Find<Button>(form, "btnAssistTelviro").PerformClick();

                    Assert.Contains("AnyDesk ID:", texts);
                    Assert.Contains("482915736", texts);
                    Assert.Contains("Comunicați acest cod lui Telviro", texts);
                    Assert.True(Pump(() => Ids("AnyDesk").Except(running).Any(), 5000));
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Text == "Asistență Telviro");
                }
            }
            finally
            {
                Environment.CurrentDirectory = saved;
                EndStarted(running, "AnyDesk");
            }
        }
    }
}
