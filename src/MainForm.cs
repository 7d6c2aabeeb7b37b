/*
 * Builds the main Windows Forms window of a desk-side helper whose buttons run fixed repair
 * routines. The routines restart a signing server and its token daemon, clear the print spooler
 * queue, clear browser caches and relaunch the browsers, show network details, reset the network
 * stack, delete temporary files, reboot after a countdown and show remote-support details. Apart
 * from the restart countdown, each handler that disables the buttons with SetButtons reports
 * progress through SetStatus, runs blocking work on Task.Run and re-enables the buttons before
 * returning, whether it succeeds, fails a check or throws. Process routines share
 * KillProcessAsync, WaitUntilStoppedAsync and WaitUntilRunningAsync, which poll by process name.
 * Dialogs are borderless forms built in code and sized from a running y coordinate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.ServiceProcess;
using System.Threading.Tasks;
using System.Windows.Forms;
using AsistentIT;

namespace AsistentIT
{
    /// <summary>
    /// Main window. It holds the client name shown in the help dialog and the two restart-countdown
    /// flags; the rest of its state lives in the controls created by InitializeComponent.
    /// </summary>
    public class MainForm : Form
    {
        private const string ErrorContact = "Contactați Telviro: 0 600-0-00-00";
        /// <summary>
        /// Longest wait, in milliseconds, for killed processes to disappear. It is also the wait
        /// given to the recycle-bin delete command in btnCleanPC_Click.
        /// </summary>
        private const int KillTimeoutMs = 10000;
        /// <summary>
        /// Longest wait, in milliseconds, for a launched process to show up by name.
        /// </summary>
        private const int StartTimeoutMs = 8000;
        /// <summary>
        /// Polling step of the two wait helpers. With 500 ms, KillTimeoutMs gives 20 checks inside
        /// the loop plus a final one.
        /// </summary>
        private const int PollIntervalMs = 500;
        /// <summary>
        /// Name shown under the licence heading of the help dialog. It is set by the constructor
        /// and replaced by RefreshClientNameFromLicense; null is displayed as a dash.
        /// </summary>
        private string _clientName;

        /// <summary>
        /// One browser known to the reset routine: its display name, its process name without
        /// extension as GetProcessesByName expects, the default executable used to relaunch it, and
        /// the cache folders deleted while it is closed.
        /// </summary>
        private class BrowserInfo
        {
            public string Name;
            public string ProcessName;
            public string ExePath;
            public string[] CachePaths;
        }

        /// <summary>
        /// Cache paths are combined once, when the type is initialized, under the current user's
        /// local application data. The third entry has an empty CachePaths because its caches sit
        /// under per-profile folders; btnResetBrowser_Click asks GetFirefoxCachePaths for those at
        /// reset time instead.
        /// </summary>
        private static readonly BrowserInfo[] KnownBrowsers = new BrowserInfo[]
        {
            new BrowserInfo
            {
                Name = "Google Chrome", ProcessName = "chrome",
                ExePath = @"C:\Program Files\Google\Chrome\Application\chrome.exe",
                CachePaths = new string[] {
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Google\Chrome\User Data\Default\Cache"),
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Google\Chrome\User Data\Default\Code Cache")
                }
            },
            new BrowserInfo
            {
                Name = "Microsoft Edge", ProcessName = "msedge",
                ExePath = @"C:\Program Files (x86)\Microsoft\Edge\Application\msedge.exe",
                CachePaths = new string[] {
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Microsoft\Edge\User Data\Default\Cache"),
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Microsoft\Edge\User Data\Default\Code Cache")
                }
            },
            new BrowserInfo
            {
                Name = "Mozilla Firefox", ProcessName = "firefox",
                ExePath = @"C:\Program Files\Mozilla Firefox\firefox.exe",
                CachePaths = new string[0]
            }
        };
        /// <summary>
        /// Pause after each successful step so the status text stays readable. It is also reused as
        /// the ping timeout in btnCheckInternet_Click.
        /// </summary>
        private const int PauseBetweenStepsMs = 3000;
        /// <summary>
        /// Process name polled for the signing server. The launcher path below is a different
        /// executable, so a start counts as successful only when a process with this name appears,
        /// not when the launcher runs.
        /// </summary>
        private const string MoldSignProcessName = "MoldSignServer";
        private const string MoldSignLauncher = @"C:\Program Files (x86)\STISC\MoldSign\SignServer.exe";
        /// <summary>
        /// The token daemon is killed by this name and relaunched from this path.
        /// </summary>
        private const string EPassProcessName = "ePassCertd_2003";
        private const string EPassExePath = @"C:\Program Files (x86)\EnterSafe\ePass2003\ePassCertd_2003.exe";
        /// <summary>
        /// Whether this file exists decides which layout the support dialog shows. The download URL
        /// is opened through the shell only when the file is missing.
        /// </summary>
        private const string AnyDeskExePath = @"C:\Program Files (x86)\AnyDesk\AnyDesk.exe";
        private const string AnyDeskDownloadUrl = "https://anydesk.com/en/downloads/thank-you?dv=win_exe";
        /// <summary>
        /// restartPending is true while the 30-second countdown runs. A second click on the restart
        /// button then sets restartCancelled instead of starting another countdown.
        /// </summary>
        private bool restartPending = false;
        private bool restartCancelled = false;

        /// <summary>
        /// InitializeComponent runs first because every handler uses the controls it creates.
        /// clientName may be null.
        /// </summary>
        public MainForm(string clientName = null)
        {
            InitializeComponent();
            _clientName = clientName;
        }

        /// <summary>
        /// Looks up the client name for the licence key that LicenseHelper has stored. With no key,
        /// _clientName is left untouched. Otherwise the online validation runs on the thread pool
        /// while this method waits for it. A valid result with a non-empty name wins. An invalid
        /// result, an empty name or any exception falls back to the cached name, which replaces
        /// _clientName only when it is non-empty. The method runs on the caller's thread, so the
        /// help dialog stays blocked until it returns.
        /// </summary>
        private void RefreshClientNameFromLicense()
        {
            string key = LicenseHelper.LoadKey();
            if (string.IsNullOrEmpty(key)) return;

            Task<LicenseResult> task = Task.Run(() => LicenseHelper.ValidateLicenseOnline(key));
            try
            {
                // The wait is bounded at ten seconds. A fault inside the validation comes out here
                // or at Result as an exception and is handled by the catch below.
                task.Wait(TimeSpan.FromSeconds(10));
                LicenseResult result = task.Result;
                if (result != null && result.Valid && !string.IsNullOrEmpty(result.ClientName))
                    _clientName = result.ClientName;
                else
                {
                    string cached = LicenseHelper.GetCachedClientName();
                    if (!string.IsNullOrEmpty(cached))
                        _clientName = cached;
                }
            }
            catch
            {
                string cached = LicenseHelper.GetCachedClientName();
                if (!string.IsNullOrEmpty(cached))
                    _clientName = cached;
            }
        }

        /// <summary>
        /// Disposes the components container when one exists, then lets Form dispose its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Switches the eight action buttons together so that no routine can start while another is
        /// running. btnInfo is not in the list, so the help dialog stays reachable during a
        /// routine.
        /// </summary>
        private void SetButtons(bool enabled)
        {
            btnResetSignature.Enabled = enabled;
            btnResetPrinter.Enabled = enabled;
            btnResetBrowser.Enabled = enabled;
            btnCheckInternet.Enabled = enabled;
            btnResetNetwork.Enabled = enabled;
            btnCleanPC.Enabled = enabled;
            btnRestartPC.Enabled = enabled;
            btnAssistTelviro.Enabled = enabled;
        }

        /// <summary>
        /// Error text is shown bold in red and normal text regular in grey. Font and colour are set
        /// on every call, so an earlier error style never carries over to the next message.
        /// </summary>
        private void SetStatus(string text, bool isError = false)
        {
            lblStatus.Text = text;
            if (isError)
            {
                lblStatus.Font = new Font("Segoe UI", 9.5F, FontStyle.Bold);
                lblStatus.ForeColor = Color.FromArgb(180, 30, 30);
            }
            else
            {
                lblStatus.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular);
                lblStatus.ForeColor = Color.FromArgb(68, 68, 68);
            }
        }

        /// <summary>
        /// Restarts the signing stack in four ordered steps: kill the signing server, kill the
        /// token daemon, start the daemon, then start the signing server. Each step must be
        /// confirmed by polling before the next one begins, so the server is relaunched only once
        /// the daemon is running. A failed check stops the sequence with an error that carries the
        /// contact line. An exception, such as a missing executable, lands in the catch at the end.
        /// </summary>
        private async void btnResetSignature_Click(object sender, EventArgs e)
        {
            SetButtons(false);
            try
            {
                SetStatus("Status: 1/4 — Opresc semnătura electronică...");
                // Kill only signals the processes. WaitUntilStoppedAsync then confirms that no
                // process with this name is left, waiting up to KillTimeoutMs.
                await KillProcessAsync(MoldSignProcessName);
                if (!await WaitUntilStoppedAsync(MoldSignProcessName, KillTimeoutMs))
                {
                    SetStatus("Eroare: Nu s-a oprit semnătura electronică.\nContactați Telviro: 0 600-0-00-00", true);
                    SetButtons(true);
                    return;
                }
                // The pause runs only after a step has passed its check. Failures return before
                // reaching it.
                await Task.Delay(PauseBetweenStepsMs);

                SetStatus("Status: 2/4 — Opresc ePass Token...");
                await KillProcessAsync(EPassProcessName);
                if (!await WaitUntilStoppedAsync(EPassProcessName, KillTimeoutMs))
                {
                    SetStatus("Eroare: Nu s-a oprit ePass Token.\nContactați Telviro: 0 600-0-00-00", true);
                    SetButtons(true);
                    return;
                }
                await Task.Delay(PauseBetweenStepsMs);

                SetStatus("Status: 3/4 — Pornesc ePass Token...");
                // The executable is started through the shell. If the file is missing this throws,
                // and the generic signature error below is shown.
                Process.Start(new ProcessStartInfo { FileName = EPassExePath, UseShellExecute = true });
                if (!await WaitUntilRunningAsync(EPassProcessName, StartTimeoutMs))
                {
                    SetStatus("Eroare: ePass Token nu a pornit.\nContactați Telviro: 0 600-0-00-00", true);
                    SetButtons(true);
                    return;
                }
                await Task.Delay(PauseBetweenStepsMs);

                SetStatus("Status: 4/4 — Pornesc semnătura electronică...");
                // The launcher is started here, but success is judged by the MoldSignProcessName
                // process appearing within StartTimeoutMs.
                Process.Start(new ProcessStartInfo { FileName = MoldSignLauncher, UseShellExecute = true });
                if (!await WaitUntilRunningAsync(MoldSignProcessName, StartTimeoutMs))
                {
                    SetStatus("Eroare: Semnătura electronică nu a pornit.\nContactați Telviro: 0 600-0-00-00", true);
                    SetButtons(true);
                    return;
                }

                SetStatus("Status: Semnătura electronică a fost resetată cu succes.");
            }
            catch
            {
                SetStatus("Eroare la resetarea semnăturii.\nContactați Telviro: 0 600-0-00-00", true);
            }
            SetButtons(true);
        }

        /// <summary>
        /// Resets printing in three steps: stop the Spooler service, delete the files in the spool
        /// folder, and start the service again. The spool folder is emptied only after the service
        /// is confirmed stopped. The service calls run on the thread pool because each
        /// WaitForStatus blocks for up to 15 seconds.
        /// </summary>
        private async void btnResetPrinter_Click(object sender, EventArgs e)
        {
            SetButtons(false);
            try
            {
                SetStatus("Status: 1/3 — Opresc serviciul de imprimare...");
                // Any exception, including a timeout from WaitForStatus, becomes false. The result
                // is read from Status after the wait instead of being assumed.
                bool stopped = await Task.Run(() =>
                {
                    try
                    {
                        var sc = new ServiceController("Spooler");
                        if (sc.Status != ServiceControllerStatus.Stopped)
                        {
                            sc.Stop();
                            sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(15));
                        }
                        return sc.Status == ServiceControllerStatus.Stopped;
                    }
                    catch { return false; }
                });
                if (!stopped)
                {
                    SetStatus("Eroare: Serviciul de imprimare nu s-a oprit.\nContactați Telviro: 0 600-0-00-00", true);
                    SetButtons(true);
                    return;
                }
                await Task.Delay(PauseBetweenStepsMs);

                SetStatus("Status: 2/3 — Șterg coada de imprimare...");
                // Files that cannot be deleted are skipped silently, so this step never fails.
                // Subfolders of the spool directory are left in place.
                await Task.Run(() =>
                {
                    string spoolPath = @"C:\Windows\System32\spool\PRINTERS";
                    if (Directory.Exists(spoolPath))
                    {
                        foreach (var f in Directory.GetFiles(spoolPath))
                        {
                            try { File.Delete(f); } catch { }
                        }
                    }
                });
                await Task.Delay(PauseBetweenStepsMs);

                SetStatus("Status: 3/3 — Pornesc serviciul de imprimare...");
                // Mirrors the stop step. If the service is already running nothing is started and
                // the result is true.
                bool started = await Task.Run(() =>
                {
                    try
                    {
                        var sc = new ServiceController("Spooler");
                        if (sc.Status != ServiceControllerStatus.Running)
                        {
                            sc.Start();
                            sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(15));
                        }
                        return sc.Status == ServiceControllerStatus.Running;
                    }
                    catch { return false; }
                });
                if (!started)
                {
                    SetStatus("Eroare: Serviciul de imprimare nu a pornit.\nContactați Telviro: 0 600-0-00-00", true);
                    SetButtons(true);
                    return;
                }

                SetStatus("Status: Imprimanta a fost resetată cu succes.");
            }
            catch
            {
                SetStatus("Eroare la resetarea imprimantei.\nContactați Telviro: 0 600-0-00-00", true);
            }
            SetButtons(true);
        }

        /// <summary>
        /// Returns the cache2 folder of each profile directory under the local profiles root. A
        /// missing root returns an empty array, and profiles without that folder are left out.
        /// </summary>
        private string[] GetFirefoxCachePaths()
        {
            string appData = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                @"Mozilla\Firefox\Profiles");
            if (!Directory.Exists(appData)) return new string[0];
            var paths = new List<string>();
            foreach (string profile in Directory.GetDirectories(appData))
            {
                string cache = Path.Combine(profile, "cache2");
                if (Directory.Exists(cache)) paths.Add(cache);
            }
            return paths.ToArray();
        }

        /// <summary>
        /// Handles only the browsers that are running when the button is clicked; closed browsers
        /// are neither cleared nor started. The work is done in three passes over the same list
        /// (close all, clear all caches, start all), and the step counter runs across all three
        /// passes. With two browsers open, totalSteps is 6: closing reports 1/6 and 2/6, clearing
        /// 3/6 and 4/6, starting 5/6 and 6/6. A browser that fails to stop or start in time ends
        /// the whole run.
        /// </summary>
        private async void btnResetBrowser_Click(object sender, EventArgs e)
        {
            SetButtons(false);
            try
            {
                var openBrowsers = new List<BrowserInfo>();
                foreach (var b in KnownBrowsers)
                {
                    // A browser counts as open if at least one process with its name exists.
                    if (Process.GetProcessesByName(b.ProcessName).Length > 0)
                        openBrowsers.Add(b);
                }

                // With nothing running there is nothing to reset, so the buttons are re-enabled
                // before this early return.
                if (openBrowsers.Count == 0)
                {
                    SetStatus("Status: Niciun browser deschis. Nu este nevoie de resetare.");
                    SetButtons(true);
                    return;
                }

                // Names are joined before anything is closed so the final message can list what
                // was restarted, e.g. "A, B".
                string browserNames = string.Join(", ", openBrowsers.Select(b => b.Name));
                int totalSteps = openBrowsers.Count * 3; // close + clear + start per browser
                int step = 0;

                // Close all
                foreach (var browser in openBrowsers)
                {
                    step++;
                    SetStatus(string.Format("Status: {0}/{1} — Închid {2}...", step, totalSteps, browser.Name));
                    await KillProcessAsync(browser.ProcessName);
                    // Every browser in the list must pass this check before any cache is touched,
                    // because the clearing pass starts only after the whole closing pass.
                    if (!await WaitUntilStoppedAsync(browser.ProcessName, KillTimeoutMs))
                    {
                        SetStatus("Eroare: Nu s-a închis " + browser.Name + ".\nContactați Telviro: 0 600-0-00-00", true);
                        SetButtons(true);
                        return;
                    }
                    await Task.Delay(PauseBetweenStepsMs);
                }

                // Clear cache
                foreach (var browser in openBrowsers)
                {
                    step++;
                    SetStatus(string.Format("Status: {0}/{1} — Șterg cache {2}...", step, totalSteps, browser.Name));
                    // This entry's static CachePaths is empty, so its profile cache folders are
                    // found here at reset time.
                    string[] cachePaths = (browser.ProcessName == "firefox")
                        ? GetFirefoxCachePaths()
                        : browser.CachePaths;
                    // Delete errors are swallowed for each folder and missing folders are skipped,
                    // so this pass cannot stop the run.
                    await Task.Run(() =>
                    {
                        foreach (string path in cachePaths)
                        {
                            if (Directory.Exists(path))
                            {
                                try { Directory.Delete(path, true); } catch { }
                            }
                        }
                    });
                    await Task.Delay(PauseBetweenStepsMs);
                }

                // Start all
                foreach (var browser in openBrowsers)
                {
                    step++;
                    SetStatus(string.Format("Status: {0}/{1} — Pornesc {2}...", step, totalSteps, browser.Name));
                    string exePath = browser.ExePath;
                    // When the default install path is missing, the path of a still-running
                    // process with the same name is used if it can be read. Otherwise exePath
                    // keeps the configured path, Process.Start throws, and the outer catch reports
                    // the error.
                    if (!File.Exists(exePath))
                    {
                        var procs = Process.GetProcessesByName(browser.ProcessName);
                        if (procs.Length > 0)
                        {
                            try { exePath = procs[0].MainModule.FileName; }
                            catch { }
                        }
                    }
                    // Started through the shell; the result is then confirmed by process name
                    // within StartTimeoutMs.
                    Process.Start(new ProcessStartInfo { FileName = exePath, UseShellExecute = true });
                    if (!await WaitUntilRunningAsync(browser.ProcessName, StartTimeoutMs))
                    {
                        SetStatus("Eroare: " + browser.Name + " nu a pornit.\nContactați Telviro: 0 600-0-00-00", true);
                        SetButtons(true);
                        return;
                    }
                    await Task.Delay(PauseBetweenStepsMs);
                }

                SetStatus("Status: Cache șters și browser repornit (" + browserNames + ").");
            }
            catch
            {
                SetStatus("Eroare la resetarea browser-ului.\nContactați Telviro: 0 600-0-00-00", true);
            }
            SetButtons(true);
        }

        /// <summary>
        /// Gathers the address settings and a reachability result off the UI thread, then shows
        /// them in a dialog. Each field starts as a dash and keeps it when its value cannot be
        /// read, so the dialog always gets four strings and a flag.
        /// </summary>
        private async void btnCheckInternet_Click(object sender, EventArgs e)
        {
            SetButtons(false);
            SetStatus("Status: Verific conexiunea la internet...");
            try
            {
                var result = await Task.Run(() =>
                {
                    string ip = "—", mask = "—", gateway = "—", dns = "—";
                    bool internetOk = false;

                    try
                    {
                        // Picks the first interface that is up, is not loopback and has at least
                        // one gateway; later matches are ignored. Only IPv4 addresses, gateways
                        // and DNS servers are taken from it.
                        NetworkInterface activeIface = NetworkInterface.GetAllNetworkInterfaces()
                            .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up
                                && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                                && n.GetIPProperties().GatewayAddresses.Count > 0);
                        if (activeIface != null)
                        {
                            IPInterfaceProperties props = activeIface.GetIPProperties();
                            UnicastIPAddressInformation ipv4 = props.UnicastAddresses
                                .FirstOrDefault(a => a.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                            // The mask comes from the same unicast entry as the address, so both
                            // always describe one IPv4 address.
                            if (ipv4 != null) { ip = ipv4.Address.ToString(); mask = ipv4.IPv4Mask.ToString(); }
                            GatewayIPAddressInformation gw = props.GatewayAddresses
                                .FirstOrDefault(g => g.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                            if (gw != null) gateway = gw.Address.ToString();
                            var dnsList = props.DnsAddresses
                                .Where(d => d.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                                .ToList();
                            // Several IPv4 DNS servers are joined with commas, e.g. two servers
                            // become "a, b". With none, the dash stays.
                            if (dnsList.Count > 0) dns = string.Join(", ", dnsList.Select(d => d.ToString()));
                        }
                    }
                    catch { }

                    try
                    {
                        using (Ping ping = new Ping())
                        {
                            // The target host comes from the ASISTENTIT_PING_HOST environment
                            // variable when it is set, otherwise from the fixed default. The
                            // timeout is PauseBetweenStepsMs, 3000 ms. Any status other than
                            // Success, or an exception, leaves internetOk false.
                            PingReply reply = ping.Send(Environment.GetEnvironmentVariable("ASISTENTIT_PING_HOST") ?? "8.8.8.8", PauseBetweenStepsMs);
                            if (reply.Status == IPStatus.Success) internetOk = true;
                        }
                    }
                    catch { }

                    // The anonymous type carries the five values back from Task.Run to the UI
                    // thread.
                    return new { IP = ip, Mask = mask, Gateway = gateway, DNS = dns, InternetOk = internetOk };
                });

                SetStatus("Status: Verificare finalizată.");
                // The status line is updated before the modal dialog opens, because ShowDialog
                // blocks until the user closes it.
                ShowInternetInfoDialog(result.IP, result.Mask, result.Gateway, result.DNS, result.InternetOk);
            }
            catch
            {
                SetStatus("Eroare la verificarea internetului.\nContactați Telviro: 0 600-0-00-00", true);
            }
            SetButtons(true);
        }

        /// <summary>
        /// Builds a borderless modal dialog: a coloured header (green when the ping succeeded, red
        /// otherwise), the IP in large type, then rows for mask, gateway and DNS. Layout grows y as
        /// controls are placed: 80 and 102 for the two IP labels, 157 for the separator, three rows
        /// starting at 172 in steps of 28, and the OK button at 271. That gives a client area of
        /// 440 by 329.
        /// </summary>
        private void ShowInternetInfoDialog(string ip, string mask, string gateway, string dns, bool internetOk)
        {
            using (var dlg = new Form())
            {
                dlg.Text = "Verificare Internet";
                dlg.FormBorderStyle = FormBorderStyle.None;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.MaximizeBox = false; dlg.MinimizeBox = false;
                dlg.ShowInTaskbar = false;
                dlg.BackColor = Color.White;

                Color statusColor = internetOk ? Color.FromArgb(40, 160, 60) : Color.FromArgb(200, 40, 40);
                string statusText = internetOk ? "Conexiune funcțională ✓" : "Fără conexiune ✗";

                var header = new Panel { BackColor = statusColor, Dock = DockStyle.Top, Height = 60 };
                var statusLbl = new Label
                {
                    Text = statusText, Font = new Font("Segoe UI", 14f, FontStyle.Bold),
                    ForeColor = Color.White, AutoSize = false, Size = new Size(400, 60),
                    Location = new Point(20, 0), TextAlign = ContentAlignment.MiddleLeft
                };
                header.Controls.Add(statusLbl);

                int y = 80;
                var callLbl = new Label { Text = "Comunicați acest IP lui Telviro:", Font = new Font("Segoe UI", 9f), ForeColor = Color.FromArgb(120, 120, 120), AutoSize = false, Size = new Size(380, 20), Location = new Point(30, y) };
                y += 22;
                var ipLbl = new Label { Text = ip, Font = new Font("Segoe UI", 26f, FontStyle.Bold), ForeColor = Color.FromArgb(25, 75, 155), AutoSize = false, Size = new Size(380, 50), Location = new Point(30, y), TextAlign = ContentAlignment.MiddleLeft };
                y += 55;

                var sep = new Panel { BackColor = Color.FromArgb(230, 230, 230), Size = new Size(380, 1), Location = new Point(30, y) };
                y += 15;
                // Each row places a grey caption at x 30 and a bold value at x 130 on the same
                // line, then moves down 28 pixels.
                foreach (var row in new[] { new { Label = "Mască:", Value = mask }, new { Label = "Gateway:", Value = gateway }, new { Label = "DNS:", Value = dns } })
                {
                    var lbl = new Label { Text = row.Label, Font = new Font("Segoe UI", 9.5f), ForeColor = Color.FromArgb(120, 120, 120), AutoSize = false, Size = new Size(100, 22), Location = new Point(30, y), TextAlign = ContentAlignment.MiddleLeft };
                    var val = new Label { Text = row.Value, Font = new Font("Segoe UI", 10f, FontStyle.Bold), ForeColor = Color.FromArgb(50, 50, 50), AutoSize = false, Size = new Size(270, 22), Location = new Point(130, y), TextAlign = ContentAlignment.MiddleLeft };
                    y += 28;
                    dlg.Controls.Add(lbl); dlg.Controls.Add(val);
                }
                y += 15;

                var okBtn = new RoundedButton
                {
                    Text = "OK", DialogResult = DialogResult.OK, Size = new Size(140, 42), Location = new Point(150, y),
                    BackColor = Color.FromArgb(25, 75, 155), ForeColor = Color.White,
                    Font = new Font("Segoe UI", 11f, FontStyle.Bold), CornerRadius = 12
                };
                y += 58;

                dlg.ClientSize = new Size(440, y);
                dlg.Controls.Add(okBtn);
                dlg.Controls.Add(sep); dlg.Controls.Add(ipLbl); dlg.Controls.Add(callLbl);
                dlg.Controls.Add(header);
                dlg.AcceptButton = okBtn;
                // A borderless form draws no frame, so a one-pixel grey outline is painted. Width
                // and height minus one keep the right and bottom edges inside the form.
                dlg.Paint += (s, pe) => { using (Pen p = new Pen(Color.FromArgb(200, 200, 200), 1)) pe.Graphics.DrawRectangle(p, 0, 0, dlg.Width - 1, dlg.Height - 1); };
                // With this form as owner and StartPosition set to CenterParent, the dialog opens
                // centred over the main window. The using block disposes it after it closes.
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Asks for confirmation before disabling anything; declining returns with the buttons
        /// untouched. The four commands run in the listed order, each in its own hidden process
        /// with up to 15 seconds to exit. Exit codes are not checked, so a command that fails still
        /// moves on to the next step. Only an exception, such as a command that cannot be started,
        /// ends the run with an error.
        /// </summary>
        private async void btnResetNetwork_Click(object sender, EventArgs e)
        {
            if (!ShowNetworkResetConfirmDialog()) return;
            SetButtons(false);
            try
            {
                var commands = new[] {
                    new { Cmd = "ipconfig", Args = "/release", Desc = "Eliberez adresa IP..." },
                    new { Cmd = "ipconfig", Args = "/flushdns", Desc = "Șterg cache-ul DNS..." },
                    new { Cmd = "netsh", Args = "winsock reset", Desc = "Resetez Winsock..." },
                    new { Cmd = "ipconfig", Args = "/renew", Desc = "Reînnoiesc adresa IP..." }
                };
                for (int i = 0; i < commands.Length; i++)
                {
                    SetStatus(string.Format("Status: {0}/{1} — {2}", i + 1, commands.Length, commands[i].Desc));
                    // The element is copied into a local so the lambda uses this command rather
                    // than reading the loop variable i.
                    var cmd = commands[i];
                    await Task.Run(() =>
                    {
                        var psi = new ProcessStartInfo { FileName = cmd.Cmd, Arguments = cmd.Args, UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true };
                        using (Process proc = Process.Start(psi))
                        {
                            proc.WaitForExit(15000);
                        }
                    });
                    await Task.Delay(PauseBetweenStepsMs);
                }
                // Success only means all four commands were launched and waited for; the message
                // also suggests a reboot.
                SetStatus("Status: Rețeaua a fost resetată.\nDacă internetul nu merge, reporniți calculatorul.");
            }
            catch
            {
                SetStatus("Eroare la resetarea rețelei.\nContactați Telviro: 0 600-0-00-00", true);
            }
            SetButtons(true);
        }

        /// <summary>
        /// Lists the four operations and a warning. Returns true only when the confirm button,
        /// whose DialogResult is Yes, closes the dialog; every other way of closing returns false.
        /// </summary>
        private bool ShowNetworkResetConfirmDialog()
        {
            using (var dlg = new Form())
            {
                dlg.Text = "Resetare rețea";
                dlg.FormBorderStyle = FormBorderStyle.None;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.MaximizeBox = false; dlg.MinimizeBox = false;
                dlg.ShowInTaskbar = false;
                dlg.BackColor = Color.White;

                var header = new Panel { BackColor = Color.FromArgb(25, 75, 155), Dock = DockStyle.Top, Height = 60 };
                var titleLbl = new Label
                {
                    Text = "Resetare rețea",
                    Font = new Font("Segoe UI", 14f, FontStyle.Bold), ForeColor = Color.White,
                    AutoSize = false, Size = new Size(400, 60), Location = new Point(20, 0), TextAlign = ContentAlignment.MiddleLeft
                };
                header.Controls.Add(titleLbl);

                int y = 75;
                var descLbl = new Label
                {
                    Text = "Se vor executa următoarele operații:",
                    Font = new Font("Segoe UI", 10.5f, FontStyle.Bold), ForeColor = Color.FromArgb(60, 60, 60),
                    AutoSize = false, Size = new Size(380, 25), Location = new Point(30, y)
                };
                y += 32;

                // These lines only describe the commands; the actual list run by
                // btnResetNetwork_Click is a separate array and must be kept in step by hand.
                foreach (string op in new string[] { "Eliberare adresă IP (ipconfig /release)", "Ștergere cache DNS (ipconfig /flushdns)", "Resetare Winsock (netsh winsock reset)", "Reînnoire adresă IP (ipconfig /renew)" })
                {
                    var lbl = new Label
                    {
                        Text = "● " + op,
                        Font = new Font("Segoe UI", 9.5f), ForeColor = Color.FromArgb(80, 80, 80),
                        AutoSize = false, Size = new Size(370, 22), Location = new Point(35, y)
                    };
                    y += 26;
                    dlg.Controls.Add(lbl);
                }
                y += 10;

                var warnLbl = new Label
                {
                    Text = "⚠ Conexiunea la internet va fi întreruptă temporar.",
                    Font = new Font("Segoe UI", 9.5f, FontStyle.Bold), ForeColor = Color.FromArgb(200, 100, 20),
                    AutoSize = false, Size = new Size(380, 22), Location = new Point(30, y)
                };
                y += 35;

                var yesBtn = new RoundedButton
                {
                    Text = "Continuare", DialogResult = DialogResult.Yes, Size = new Size(150, 42), Location = new Point(50, y),
                    BackColor = Color.FromArgb(200, 100, 20), ForeColor = Color.White,
                    Font = new Font("Segoe UI", 11f, FontStyle.Bold), CornerRadius = 12
                };
                var noBtn = new RoundedButton
                {
                    Text = "Anulare", DialogResult = DialogResult.No, Size = new Size(150, 42), Location = new Point(240, y),
                    BackColor = Color.FromArgb(25, 75, 155), ForeColor = Color.White,
                    Font = new Font("Segoe UI", 11f, FontStyle.Bold), CornerRadius = 12
                };
                y += 58;

                // The client height is the final y, so the dialog ends 58 pixels below the top of
                // the buttons.
                dlg.ClientSize = new Size(440, y);
                dlg.Controls.Add(noBtn); dlg.Controls.Add(yesBtn); dlg.Controls.Add(warnLbl);
                dlg.Controls.Add(descLbl); dlg.Controls.Add(header);
                dlg.Paint += (s, pe) => { using (Pen p = new Pen(Color.FromArgb(200, 200, 200), 1)) pe.Graphics.DrawRectangle(p, 0, 0, dlg.Width - 1, dlg.Height - 1); };
                return dlg.ShowDialog(this) == DialogResult.Yes;
            }
        }

        /// <summary>
        /// Runs two phases on the thread pool around a confirmation dialog. The first phase
        /// measures the user temp folder, the Windows temp folder and the recycle bin, and reads
        /// the free space on C; after seeing the sizes the user can cancel. The second phase
        /// deletes the contents of both temp folders, removes the recycle bin with a shell command
        /// and reads the free space again. The reported freed amount counts only the two temp
        /// folders, because the recycle-bin removal adds nothing to freedBytes.
        /// </summary>
        private async void btnCleanPC_Click(object sender, EventArgs e)
        {
            SetButtons(false);
            SetStatus("Status: Analizez fișierele temporare...");
            try
            {
                string userTemp = Path.GetTempPath();
                string winTemp = @"C:\Windows\Temp";
                var preInfo = await Task.Run(() =>
                {
                    long utSize = GetDirSize(userTemp);
                    long wtSize = GetDirSize(winTemp);
                    long rbSize = 0;
                    try
                    {
                        string recycleBin = @"C:\$Recycle.Bin";
                        if (Directory.Exists(recycleBin))
                            rbSize = GetDirSize(recycleBin);
                    }
                    catch { }
                    // The total shown in the dialog is the sum of the three measurements, e.g. 300
                    // MB + 200 MB + 0 gives 500 MB. It can differ from what is later freed, since
                    // locked files are skipped.
                    long totalSize = utSize + wtSize + rbSize;
                    long freeBefore = 0;
                    // A failed read leaves 0, which the dialog shows as 0.0 GB.
                    try { freeBefore = new System.IO.DriveInfo("C").AvailableFreeSpace; } catch { }
                    return new { UserTempSize = utSize, WinTempSize = wtSize, RecycleBinSize = rbSize, TotalSize = totalSize, FreeSpaceBefore = freeBefore };
                });

                SetStatus("Status: Analiză finalizată.");

                // The dialog runs on the UI thread between the two background phases, so nothing
                // is deleted unless it returns true.
                bool proceed = ShowCleanConfirmDialog(preInfo.UserTempSize, preInfo.WinTempSize, preInfo.RecycleBinSize, preInfo.TotalSize, preInfo.FreeSpaceBefore);
                if (!proceed)
                {
                    SetStatus("Status: Curățare anulată.");
                    SetButtons(true);
                    return;
                }

                SetStatus("Status: Curăț fișierele temporare...");
                var cleanResult = await Task.Run(() =>
                {
                    long freedBytes = 0;
                    // The temp folders themselves stay; only their contents are removed by
                    // DeleteFilesInDir.
                    freedBytes += DeleteFilesInDir(userTemp);
                    freedBytes += DeleteFilesInDir(winTemp);
                    try
                    {
                        // rd /s /q removes the whole folder tree without prompting, and 2>nul
                        // hides its error output. The process gets up to KillTimeoutMs to finish.
                        var psi = new ProcessStartInfo
                        {
                            FileName = "cmd.exe",
                            Arguments = "/c rd /s /q C:\\$Recycle.Bin 2>nul",
                            UseShellExecute = false,
                            CreateNoWindow = true
                        };
                        using (Process proc = Process.Start(psi))
                        {
                            proc.WaitForExit(KillTimeoutMs);
                        }
                    }
                    catch { }
                    long freeAfter = 0;
                    try { freeAfter = new System.IO.DriveInfo("C").AvailableFreeSpace; } catch { }
                    return new { FreedBytes = freedBytes, FreeSpaceAfter = freeAfter };
                });

                // For example, 52,428,800 freed bytes are shown as 50 MB, and 16,106,127,360 free
                // bytes as 15 GB to one decimal place.
                double mb = cleanResult.FreedBytes / (1024.0 * 1024.0);
                double gb = cleanResult.FreeSpaceAfter / (1024.0 * 1024.0 * 1024.0);
                SetStatus(string.Format("Status: S-au eliberat {0:F0} MB.\nSpațiu liber pe C: {1:F1} GB.", mb, gb));
            }
            catch
            {
                SetStatus("Eroare la curățarea calculatorului.\nContactați Telviro: 0 600-0-00-00", true);
            }
            SetButtons(true);
        }

        /// <summary>
        /// Shows the three measured sizes, their total and the current free space. Returns true
        /// only when the clean button closes the dialog.
        /// </summary>
        private bool ShowCleanConfirmDialog(long userTempSize, long winTempSize, long recycleBinSize, long totalSize, long freeSpaceBefore)
        {
            using (var dlg = new Form())
            {
                dlg.Text = "Curățare calculator";
                dlg.FormBorderStyle = FormBorderStyle.None;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.MaximizeBox = false; dlg.MinimizeBox = false;
                dlg.ShowInTaskbar = false;
                dlg.BackColor = Color.White;

                var header = new Panel { BackColor = Color.FromArgb(25, 75, 155), Dock = DockStyle.Top, Height = 60 };
                var titleLbl = new Label
                {
                    Text = "Curățare calculator",
                    Font = new Font("Segoe UI", 14f, FontStyle.Bold), ForeColor = Color.White,
                    AutoSize = false, Size = new Size(400, 60), Location = new Point(20, 0), TextAlign = ContentAlignment.MiddleLeft
                };
                header.Controls.Add(titleLbl);

                int y = 75;
                var descLbl = new Label
                {
                    Text = "Rezultatul analizei:",
                    Font = new Font("Segoe UI", 10.5f, FontStyle.Bold), ForeColor = Color.FromArgb(60, 60, 60),
                    AutoSize = false, Size = new Size(380, 25), Location = new Point(30, y)
                };
                y += 30;

                foreach (var cat in new[] { new { Label = "Fișiere temporare utilizator:", Size = userTempSize }, new { Label = "Fișiere temporare Windows:", Size = winTempSize }, new { Label = "Coș de gunoi:", Size = recycleBinSize } })
                {
                    // Each category's size is formatted separately by FormatSize, so the rows can
                    // use different units.
                    string sizeText = FormatSize(cat.Size);
                    var lbl = new Label
                    {
                        Text = "● " + cat.Label,
                        Font = new Font("Segoe UI", 9.5f), ForeColor = Color.FromArgb(80, 80, 80),
                        AutoSize = false, Size = new Size(260, 22), Location = new Point(35, y)
                    };
                    var sizeLbl = new Label
                    {
                        Text = sizeText,
                        Font = new Font("Segoe UI", 9.5f, FontStyle.Bold), ForeColor = Color.FromArgb(200, 100, 20),
                        AutoSize = false, Size = new Size(120, 22), Location = new Point(295, y), TextAlign = ContentAlignment.MiddleRight
                    };
                    y += 26;
                    dlg.Controls.Add(lbl); dlg.Controls.Add(sizeLbl);
                }
                y += 8;

                var sep = new Panel { BackColor = Color.FromArgb(230, 230, 230), Size = new Size(380, 1), Location = new Point(30, y) };
                y += 12;

                var totalLbl = new Label
                {
                    Text = "Total de eliberat:",
                    Font = new Font("Segoe UI", 11f, FontStyle.Bold), ForeColor = Color.FromArgb(40, 40, 40),
                    AutoSize = false, Size = new Size(200, 28), Location = new Point(30, y)
                };
                var totalSizeLbl = new Label
                {
                    Text = FormatSize(totalSize),
                    Font = new Font("Segoe UI", 14f, FontStyle.Bold), ForeColor = Color.FromArgb(200, 100, 20),
                    AutoSize = false, Size = new Size(180, 28), Location = new Point(235, y), TextAlign = ContentAlignment.MiddleRight
                };
                y += 32;

                // Bytes are divided by 1024 cubed and shown with one decimal.
                double spaceGB = freeSpaceBefore / (1024.0 * 1024.0 * 1024.0);
                var spaceLbl = new Label
                {
                    Text = string.Format("Spațiu liber acum pe C: {0:F1} GB", spaceGB),
                    Font = new Font("Segoe UI", 9f), ForeColor = Color.FromArgb(120, 120, 120),
                    AutoSize = false, Size = new Size(380, 20), Location = new Point(30, y), TextAlign = ContentAlignment.MiddleCenter
                };
                y += 35;

                var cleanBtn = new RoundedButton
                {
                    Text = "Curăță", DialogResult = DialogResult.Yes, Size = new Size(150, 42), Location = new Point(50, y),
                    BackColor = Color.FromArgb(200, 100, 20), ForeColor = Color.White,
                    Font = new Font("Segoe UI", 11f, FontStyle.Bold), CornerRadius = 12
                };
                var cancelBtn = new RoundedButton
                {
                    Text = "Anulare", DialogResult = DialogResult.No, Size = new Size(150, 42), Location = new Point(240, y),
                    BackColor = Color.FromArgb(25, 75, 155), ForeColor = Color.White,
                    Font = new Font("Segoe UI", 11f, FontStyle.Bold), CornerRadius = 12
                };
                y += 58;

                dlg.ClientSize = new Size(440, y);
                dlg.Controls.Add(cancelBtn); dlg.Controls.Add(cleanBtn); dlg.Controls.Add(spaceLbl);
                dlg.Controls.Add(totalSizeLbl); dlg.Controls.Add(totalLbl);
                dlg.Controls.Add(sep); dlg.Controls.Add(descLbl); dlg.Controls.Add(header);
                dlg.Paint += (s, pe) => { using (Pen p = new Pen(Color.FromArgb(200, 200, 200), 1)) pe.Graphics.DrawRectangle(p, 0, 0, dlg.Width - 1, dlg.Height - 1); };
                return dlg.ShowDialog(this) == DialogResult.Yes;
            }
        }

        /// <summary>
        /// Uses the largest unit the value reaches, dividing by powers of 1024. For example, 500
        /// gives "500 B", 5,242,880 gives "5 MB" and 1,610,612,736 gives 1.5 GB. KB and MB are
        /// rounded to whole numbers, while GB keeps one decimal. Values below 1024, including
        /// negative ones, are shown in bytes.
        /// </summary>
        private static string FormatSize(long bytes)
        {
            if (bytes >= 1024L * 1024L * 1024L)
                return string.Format("{0:F1} GB", bytes / (1024.0 * 1024.0 * 1024.0));
            if (bytes >= 1024L * 1024L)
                return string.Format("{0:F0} MB", bytes / (1024.0 * 1024.0));
            if (bytes >= 1024L)
                return string.Format("{0:F0} KB", bytes / 1024.0);
            return string.Format("{0} B", bytes);
        }

        /// <summary>
        /// Deletes everything inside path but keeps path itself, and returns the number of bytes
        /// removed. Top-level files are measured and deleted one by one; each subfolder is measured
        /// with GetDirSize and then deleted recursively. A size is added only after its delete
        /// succeeds, so a locked file, or a subfolder whose delete throws partway through, adds
        /// nothing even if part of it was removed. A missing folder returns 0.
        /// </summary>
        private static long DeleteFilesInDir(string path)
        {
            long freed = 0;
            if (!Directory.Exists(path)) return 0;
            foreach (string file in Directory.GetFiles(path))
            {
                try
                {
                    var info = new FileInfo(file);
                    long size = info.Length;
                    File.Delete(file);
                    freed += size;
                }
                catch { }
            }
            foreach (string dir in Directory.GetDirectories(path))
            {
                try
                {
                    long size = GetDirSize(dir);
                    Directory.Delete(dir, true);
                    freed += size;
                }
                catch { }
            }
            return freed;
        }

        /// <summary>
        /// Sums the lengths of all files below path, recursively. A file whose length cannot be
        /// read is skipped. An error raised by the enumeration itself, such as an unreadable
        /// subfolder, ends the walk and returns the total reached so far, so the result may be too
        /// low but the method never throws.
        /// </summary>
        private static long GetDirSize(string path)
        {
            long total = 0;
            try
            {
                foreach (string file in Directory.EnumerateFiles(path, "*", System.IO.SearchOption.AllDirectories))
                {
                    try { total += new FileInfo(file).Length; }
                    catch { }
                }
            }
            catch { }
            return total;
        }

        /// <summary>
        /// Works as a toggle. The first click starts a 30-second countdown and turns the button
        /// into a cancel button; a click during the countdown only sets restartCancelled and
        /// returns. The loop checks the flag once per second, so a cancel takes effect within about
        /// a second and restores the caption and the buttons. When the countdown ends without a
        /// cancel, an immediate reboot is requested and the buttons stay disabled.
        /// </summary>
        private async void btnRestartPC_Click(object sender, EventArgs e)
        {
            if (restartPending)
            {
                restartCancelled = true;
                return;
            }
            restartPending = true;
            restartCancelled = false;
            SetButtons(false);
            // Re-enabled on its own after SetButtons(false) so it can act as the cancel control
            // during the countdown.
            btnRestartPC.Enabled = true;
            btnRestartPC.Text = "Anulare restart";
            // Counts 30 down to 1, and each pass waits one second, so the reboot is requested
            // about 30 seconds after the first click.
            for (int seconds = 30; seconds > 0; seconds--)
            {
                if (restartCancelled)
                {
                    SetStatus("Status: Restart anulat.");
                    btnRestartPC.Text = "Restart calculator";
                    restartPending = false;
                    SetButtons(true);
                    return;
                }
                SetStatus(string.Format("Calculatorul se va restarta în {0} secunde.\nDacă doriți să anulați, apăsați Anulare restart.", seconds));
                await Task.Delay(1000);
            }
            // Catches a cancel clicked during the last one-second delay, which happens after the
            // loop's own check has run.
            if (restartCancelled)
            {
                SetStatus("Status: Restart anulat.");
                btnRestartPC.Text = "Restart calculator";
                restartPending = false;
                SetButtons(true);
                return;
            }
            // /r /t 0 asks the system to restart with no further delay.
            Process.Start(new ProcessStartInfo { FileName = "shutdown", Arguments = "/r /t 0", UseShellExecute = false, CreateNoWindow = true });
        }

        /// <summary>
        /// Looks up the remote-desktop client's ID, then shows a support dialog. The ID comes first
        /// from the output of the client's --get-id command. If that gives nothing, it is read from
        /// the ad.anynet.id= line of system.conf under roaming application data. The dialog has
        /// three layouts: with an ID it shows the ID and a button that opens the client; when the
        /// client is not installed it shows a download link; when it is installed but no ID was
        /// found it shows only the phone details and OK.
        /// </summary>
        private void btnAssistTelviro_Click(object sender, EventArgs e)
        {
            bool anyDeskInstalled = File.Exists(AnyDeskExePath);
            string anyDeskId = null;

            if (anyDeskInstalled)
            {
                // Try CLI first
                try
                {
                    var psi = new ProcessStartInfo { FileName = AnyDeskExePath, Arguments = "--get-id", UseShellExecute = false, CreateNoWindow = true, RedirectStandardOutput = true };
                    using (Process p = Process.Start(psi))
                    {
                        // All output is read before waiting for exit, so the child process cannot
                        // stall on a full output pipe. Trim removes the trailing newline.
                        anyDeskId = p.StandardOutput.ReadToEnd().Trim();
                        p.WaitForExit(5000);
                    }
                }
                catch { }

                // Fallback: read from config file
                if (string.IsNullOrEmpty(anyDeskId))
                {
                    try
                    {
                        string confPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"AnyDesk\system.conf");
                        if (File.Exists(confPath))
                        {
                            foreach (string line in File.ReadAllLines(confPath))
                            {
                                // The first matching line wins, and the value after the equals
                                // sign is trimmed.
                                if (line.StartsWith("ad.anynet.id="))
                                {
                                    anyDeskId = line.Substring("ad.anynet.id=".Length).Trim();
                                    break;
                                }
                            }
                        }
                    }
                    catch { }
                }
            }

            using (var dlg = new Form())
            {
                dlg.Text = "Asistență Telviro";
                dlg.FormBorderStyle = FormBorderStyle.None;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.MaximizeBox = false; dlg.MinimizeBox = false;
                dlg.ShowInTaskbar = false;
                dlg.BackColor = Color.White;

                var header = new Panel { BackColor = Color.FromArgb(25, 75, 155), Dock = DockStyle.Top, Height = 60 };
                var titleLbl = new Label
                {
                    Text = "Asistență Telviro",
                    Font = new Font("Segoe UI", 14f, FontStyle.Bold), ForeColor = Color.White,
                    AutoSize = false, Size = new Size(380, 60), Location = new Point(20, 0), TextAlign = ContentAlignment.MiddleLeft
                };
                header.Controls.Add(titleLbl);

                var callIcon = new Label { Text = "☎", Font = new Font("Segoe UI Symbol", 22f), ForeColor = Color.FromArgb(68, 68, 68), AutoSize = false, Size = new Size(50, 50), Location = new Point(30, 72), TextAlign = ContentAlignment.MiddleCenter };
                var phoneLbl = new Label
                {
                    Text = "0 600-0-00-00",
                    Font = new Font("Segoe UI", 18f, FontStyle.Bold), ForeColor = Color.FromArgb(25, 75, 155),
                    AutoSize = false, Size = new Size(300, 40), Location = new Point(80, 78), TextAlign = ContentAlignment.MiddleLeft
                };
                var helpLbl = new Label
                {
                    Text = "Apelați pentru asistență IT",
                    Font = new Font("Segoe UI", 9.5f), ForeColor = Color.FromArgb(120, 120, 120),
                    AutoSize = false, Size = new Size(300, 25), Location = new Point(80, 116), TextAlign = ContentAlignment.MiddleLeft
                };

                var sep = new Panel { BackColor = Color.FromArgb(230, 230, 230), Size = new Size(380, 1), Location = new Point(30, 152) };

                int y = 165;
                dlg.Controls.Add(helpLbl);
                dlg.Controls.Add(phoneLbl);
                dlg.Controls.Add(callIcon);
                dlg.Controls.Add(sep);
                dlg.Controls.Add(header);

                // y starts at 165, below the separator at 152. Each branch adds the heights of its
                // controls, so the final ClientSize fits whichever layout was built.
                if (anyDeskInstalled && !string.IsNullOrEmpty(anyDeskId))
                {
                    var codeTitle = new Label
                    {
                        Text = "AnyDesk ID:",
                        Font = new Font("Segoe UI", 9.5f), ForeColor = Color.FromArgb(120, 120, 120),
                        AutoSize = false, Size = new Size(300, 22), Location = new Point(30, y)
                    };
                    y += 22;
                    var codeLbl = new Label
                    {
                        Text = anyDeskId,
                        Font = new Font("Segoe UI", 20f, FontStyle.Bold), ForeColor = Color.FromArgb(25, 75, 155),
                        AutoSize = false, Size = new Size(380, 45), Location = new Point(30, y), TextAlign = ContentAlignment.MiddleLeft
                    };
                    y += 45;
                    var codeHelp = new Label
                    {
                        Text = "Comunicați acest cod lui Telviro",
                        Font = new Font("Segoe UI", 9f), ForeColor = Color.FromArgb(120, 120, 120),
                        AutoSize = false, Size = new Size(300, 20), Location = new Point(30, y)
                    };
                    y += 35;

                    var openAnyDeskBtn = new RoundedButton
                    {
                        Text = "Deschide AnyDesk", Size = new Size(170, 42), Location = new Point(30, y),
                        BackColor = Color.FromArgb(25, 75, 155), ForeColor = Color.White,
                        Font = new Font("Segoe UI", 10f, FontStyle.Bold), CornerRadius = 12
                    };
                    // Errors while opening the client are swallowed so the dialog stays open.
                    openAnyDeskBtn.Click += (s2, e2) => { try { Process.Start(new ProcessStartInfo { FileName = AnyDeskExePath, UseShellExecute = true }); } catch { } };

                    var okBtn = new RoundedButton
                    {
                        Text = "OK", DialogResult = DialogResult.OK, Size = new Size(140, 42), Location = new Point(240, y),
                        BackColor = Color.FromArgb(25, 75, 155), ForeColor = Color.White,
                        Font = new Font("Segoe UI", 11f, FontStyle.Bold), CornerRadius = 12
                    };
                    y += 58;

                    dlg.Controls.Add(okBtn);
                    dlg.Controls.Add(openAnyDeskBtn);
                    dlg.Controls.Add(codeHelp);
                    dlg.Controls.Add(codeLbl);
                    dlg.Controls.Add(codeTitle);
                    dlg.AcceptButton = okBtn;
                }
                else
                {
                    if (!anyDeskInstalled)
                    {
                        var notInstLbl = new Label
                        {
                            Text = "AnyDesk nu este instalat.",
                            Font = new Font("Segoe UI", 9.5f), ForeColor = Color.FromArgb(100, 100, 100),
                            AutoSize = false, Size = new Size(350, 22), Location = new Point(30, y)
                        };
                        y += 22;
                        var linkLbl = new LinkLabel
                        {
                            Text = "Descărcați AnyDesk de aici",
                            Font = new Font("Segoe UI", 9.5f, FontStyle.Bold),
                            AutoSize = false, Size = new Size(300, 22), Location = new Point(30, y)
                        };
                        // UseShellExecute lets the shell pass the URL to the system's default
                        // handler.
                        linkLbl.LinkClicked += (s2, e2) => { Process.Start(new ProcessStartInfo { FileName = AnyDeskDownloadUrl, UseShellExecute = true }); };
                        y += 35;
                        dlg.Controls.Add(linkLbl);
                        dlg.Controls.Add(notInstLbl);
                    }

                    var okBtn = new RoundedButton
                    {
                        Text = "OK", DialogResult = DialogResult.OK, Size = new Size(140, 42), Location = new Point(150, y),
                        BackColor = Color.FromArgb(25, 75, 155), ForeColor = Color.White,
                        Font = new Font("Segoe UI", 11f, FontStyle.Bold), CornerRadius = 12
                    };
                    y += 58;
                    dlg.Controls.Add(okBtn);
                    dlg.AcceptButton = okBtn;
                }

                // The width is fixed at 430; the height is whatever y the chosen branch reached.
                dlg.ClientSize = new Size(430, y);
                dlg.Paint += (s, pe) => { using (Pen p = new Pen(Color.FromArgb(200, 200, 200), 1)) pe.Graphics.DrawRectangle(p, 0, 0, dlg.Width - 1, dlg.Height - 1); };
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Builds the help dialog: a header with the version and the licensed client name, a
        /// scrollable panel that describes each button, and a licence section whose link opens
        /// LicenseForm. The version uses the first three parts of the executing assembly's version,
        /// e.g. 1.4.2.
        /// </summary>
        private void btnInfo_Click(object sender, EventArgs e)
        {
            using (var dlg = new Form())
            {
                dlg.Text = "Despre AsistentIT";
                dlg.FormBorderStyle = FormBorderStyle.None;
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.MaximizeBox = false; dlg.MinimizeBox = false;
                dlg.ShowInTaskbar = false;
                dlg.BackColor = Color.White;

                int dlgWidth = 450;
                string version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3);

                var header = new Panel { BackColor = Color.FromArgb(25, 75, 155), Dock = DockStyle.Top, Height = 65 };
                var titleLbl = new Label
                {
                    Text = "AsistentIT",
                    Font = new Font("Segoe UI", 14f, FontStyle.Bold), ForeColor = Color.White,
                    AutoSize = false, Size = new Size(200, 35), Location = new Point(20, 8), TextAlign = ContentAlignment.MiddleLeft
                };
                var versionLbl = new Label
                {
                    Text = "Versiune " + version,
                    Font = new Font("Segoe UI", 9f), ForeColor = Color.FromArgb(180, 210, 255),
                    AutoSize = false, Size = new Size(200, 20), Location = new Point(20, 40), TextAlign = ContentAlignment.MiddleLeft
                };
                var licensedLbl = new Label
                {
                    Text = "Licențiat pentru:",
                    Font = new Font("Segoe UI", 9f), ForeColor = Color.FromArgb(180, 210, 255),
                    AutoSize = false, Size = new Size(200, 20), Location = new Point(dlgWidth - 220, 8), TextAlign = ContentAlignment.MiddleRight
                };
                // Kept in a local variable so the licence link's handler can update it in place
                // while the dialog is open.
                var lblClientName = new Label
                {
                    Text = _clientName ?? "—",
                    Font = new Font("Segoe UI", 12f, FontStyle.Bold), ForeColor = Color.White,
                    AutoSize = false, Size = new Size(200, 30), Location = new Point(dlgWidth - 220, 32), TextAlign = ContentAlignment.MiddleRight
                };
                header.Controls.Add(versionLbl);
                header.Controls.Add(titleLbl);
                header.Controls.Add(licensedLbl);
                header.Controls.Add(lblClientName);

                // Only its location is set here; its size is set further down, once the total
                // content height y is known.
                var helpPanel = new Panel { AutoScroll = true, Location = new Point(0, 65), BackColor = Color.White };
                int y = 15;

                var funcTitle = new Label
                {
                    Text = "Ce face fiecare buton:",
                    Font = new Font("Segoe UI", 10.5f, FontStyle.Bold), ForeColor = Color.FromArgb(60, 60, 60),
                    AutoSize = false, Size = new Size(420, 25), Location = new Point(25, y)
                };
                y += 30;
                helpPanel.Controls.Add(funcTitle);

                // The descriptions here are fixed text and do not follow the handlers
                // automatically, so they must be edited when a button's behaviour changes.
                var items = new[] {
                    new { Name = "Resetare semnătură electronică", Desc = "Repornește programul de semnătură electronică când apar erori la semnare sau autentificare." },
                    new { Name = "Resetare imprimantă", Desc = "Șterge toate documentele blocate la imprimare și repornește serviciul de imprimare." },
                    new { Name = "Resetare browser", Desc = "Șterge datele temporare din browser și îl repornește pentru a rezolva problemele de navigare." },
                    new { Name = "Verificare internet", Desc = "Testează conexiunea la internet și afișează informațiile de rețea (IP, mască, gateway, DNS)." },
                    new { Name = "Resetare rețea", Desc = "Resetează conexiunea de rețea când internetul nu funcționează. Dacă problema persistă, reporniți calculatorul." },
                    new { Name = "Curățare calculator", Desc = "Șterge fișierele temporare și golește coșul de gunoi pentru a elibera spațiu pe disc." },
                    new { Name = "Restart calculator", Desc = "Repornește calculatorul după o numărătoare inversă de 30 de secunde. Se poate anula." },
                    new { Name = "Asistență Telviro", Desc = "Afișează codul AnyDesk pentru conectare la distanță și numărul de telefon pentru asistență IT." }
                };

                foreach (var item in items)
                {
                    var lblName = new Label
                    {
                        Text = "● " + item.Name,
                        Font = new Font("Segoe UI", 10f, FontStyle.Bold), ForeColor = Color.FromArgb(40, 40, 40),
                        AutoSize = false, Size = new Size(400, 24), Location = new Point(30, y)
                    };
                    y += 24;
                    var lblDesc = new Label
                    {
                        Text = item.Desc,
                        Font = new Font("Segoe UI", 9.5f), ForeColor = Color.FromArgb(100, 100, 100),
                        AutoSize = false, Size = new Size(380, 40), Location = new Point(42, y)
                    };
                    y += 44;
                    helpPanel.Controls.Add(lblName);
                    helpPanel.Controls.Add(lblDesc);
                }

                y += 10;
                var sep = new Panel { BackColor = Color.FromArgb(230, 230, 230), Size = new Size(400, 1), Location = new Point(25, y) };
                y += 15;
                var licTitle = new Label
                {
                    Text = "Licență",
                    Font = new Font("Segoe UI", 10.5f, FontStyle.Bold), ForeColor = Color.FromArgb(60, 60, 60),
                    AutoSize = false, Size = new Size(420, 25), Location = new Point(25, y)
                };
                y += 28;
                var licText = new Label
                {
                    Text = "Puteți introduce cheia de licență oricând, inclusiv în timpul perioadei de probă.",
                    Font = new Font("Segoe UI", 9.5f), ForeColor = Color.FromArgb(100, 100, 100),
                    AutoSize = false, Size = new Size(400, 40), Location = new Point(25, y)
                };
                y += 46;
                var licLink = new LinkLabel
                {
                    Text = "Introduceți cheia de licență…",
                    Font = new Font("Segoe UI", 9.5f),
                    Location = new Point(25, y),
                    AutoSize = true
                };
                // When LicenseForm closes with OK, a valid licence and trial mode off, the client
                // name is looked up again and the header label is refreshed. Cancelling, or ending
                // in trial mode, leaves both unchanged.
                licLink.LinkClicked += (s, ev) =>
                {
                    using (var licenseForm = new LicenseForm())
                    {
                        var result = licenseForm.ShowDialog(dlg);
                        if (result == DialogResult.OK && licenseForm.LicenseValid && !licenseForm.TrialMode)
                        {
                            // License updated — re-fetch client name
                            RefreshClientNameFromLicense();
                            lblClientName.Text = _clientName ?? "—";
                        }
                    }
                };
                y += 30;
                var sep2 = new Panel { BackColor = Color.FromArgb(230, 230, 230), Size = new Size(400, 1), Location = new Point(25, y) };
                y += 15;
                var copyLbl = new Label
                {
                    Text = "© 2026 Telviro Briteto. Toate drepturile rezervate.",
                    Font = new Font("Segoe UI", 8.5f, FontStyle.Bold), ForeColor = Color.FromArgb(120, 120, 120),
                    AutoSize = false, Size = new Size(400, 20), Location = new Point(25, y), TextAlign = ContentAlignment.MiddleCenter
                };
                y += 30;
                helpPanel.Controls.Add(sep);
                helpPanel.Controls.Add(licTitle);
                helpPanel.Controls.Add(licText);
                helpPanel.Controls.Add(licLink);
                helpPanel.Controls.Add(sep2);
                helpPanel.Controls.Add(copyLbl);

                // The dialog height is capped at the main window's client height. At the design
                // size the content ends at y 763, so 65 + 763 + 60 = 888 is more than 790. The
                // dialog is then 790 tall, the panel gets 665 pixels and scrolls through
                // AutoScroll.
                int headerH = 65;
                int btnArea = 60;
                int maxH = this.ClientSize.Height;
                int dlgHeight = Math.Min(headerH + y + btnArea, maxH);
                int panelH = dlgHeight - headerH - btnArea;
                helpPanel.Size = new Size(dlgWidth, panelH);

                // Centred horizontally and placed 8 pixels below the panel, inside the 60-pixel
                // button strip.
                var okBtn = new RoundedButton
                {
                    Text = "OK", DialogResult = DialogResult.OK, Size = new Size(140, 42),
                    Location = new Point((dlgWidth - 140) / 2, headerH + panelH + 8),
                    BackColor = Color.FromArgb(25, 75, 155), ForeColor = Color.White,
                    Font = new Font("Segoe UI", 11f, FontStyle.Bold), CornerRadius = 12
                };

                dlg.ClientSize = new Size(dlgWidth, dlgHeight);
                dlg.Controls.Add(okBtn); dlg.Controls.Add(helpPanel); dlg.Controls.Add(header);
                dlg.AcceptButton = okBtn;
                dlg.Paint += (s, pe) => { using (Pen p = new Pen(Color.FromArgb(200, 200, 200), 1)) pe.Graphics.DrawRectangle(p, 0, 0, dlg.Width - 1, dlg.Height - 1); };
                dlg.ShowDialog(this);
            }
        }

        /// <summary>
        /// Kills every process with the given name on the thread pool. A kill that throws, for
        /// example because access is denied or the process already exited, is ignored, and each
        /// Process handle is disposed. Kill does not wait, so callers confirm the result with
        /// WaitUntilStoppedAsync.
        /// </summary>
        private async Task KillProcessAsync(string processName)
        {
            await Task.Run(() =>
            {
                foreach (Process p in Process.GetProcessesByName(processName))
                {
                    try { p.Kill(); }
                    catch { }
                    finally { p.Dispose(); }
                }
            });
        }

        /// <summary>
        /// Polls every PollIntervalMs until no process with the name is left, returning true at
        /// once if none exist. The timeout is counted by adding up delays, not by reading a clock.
        /// With 10000 and 500 it checks at 0, 500, up to 9500 ms, then once more after the last
        /// delay: 21 checks over about 10 seconds. A timeout of 0 or less skips the loop and checks
        /// only once.
        /// </summary>
        private async Task<bool> WaitUntilStoppedAsync(string processName, int timeoutMs)
        {
            for (int elapsed = 0; elapsed < timeoutMs; elapsed += PollIntervalMs)
            {
                if (Process.GetProcessesByName(processName).Length == 0)
                    return true;
                await Task.Delay(PollIntervalMs);
            }
            return Process.GetProcessesByName(processName).Length == 0;
        }

        /// <summary>
        /// Uses the same polling scheme, waiting until at least one process with the name exists.
        /// With StartTimeoutMs of 8000 that is 16 checks inside the loop plus the final one.
        /// </summary>
        private async Task<bool> WaitUntilRunningAsync(string processName, int timeoutMs)
        {
            for (int elapsed = 0; elapsed < timeoutMs; elapsed += PollIntervalMs)
            {
                if (Process.GetProcessesByName(processName).Length > 0)
                    return true;
                await Task.Delay(PollIntervalMs);
            }
            return Process.GetProcessesByName(processName).Length > 0;
        }

        /// <summary>
        /// Creates and places the controls. The action buttons are stacked 80 pixels apart and are
        /// 72 tall, leaving 8-pixel gaps; the status label sits at 640 inside the button panel, and
        /// the help button is anchored to the bottom right. The window icon is taken from the
        /// running executable, and a failure there is ignored.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.panelButtons = new Panel();
            this.lblStatus = new Label();
            this.btnResetSignature = new RoundedButton();
            this.btnResetPrinter = new RoundedButton();
            this.btnResetBrowser = new RoundedButton();
            this.btnCheckInternet = new RoundedButton();
            this.btnResetNetwork = new RoundedButton();
            this.btnCleanPC = new RoundedButton();
            this.btnRestartPC = new RoundedButton();
            this.btnAssistTelviro = new RoundedButton();
            this.btnInfo = new Button();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();

            // lblTitle
            this.lblTitle.Font = new Font("Segoe UI", 18F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTitle.ForeColor = Color.FromArgb(26, 60, 110);
            this.lblTitle.Location = new Point(44, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(494, 60);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.Text = "Asistent IT";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;

            // panelButtons
            this.panelButtons.Controls.Add(this.lblStatus);
            this.panelButtons.Controls.Add(this.btnAssistTelviro);
            this.panelButtons.Controls.Add(this.btnRestartPC);
            this.panelButtons.Controls.Add(this.btnCleanPC);
            this.panelButtons.Controls.Add(this.btnResetNetwork);
            this.panelButtons.Controls.Add(this.btnCheckInternet);
            this.panelButtons.Controls.Add(this.btnResetBrowser);
            this.panelButtons.Controls.Add(this.btnResetPrinter);
            this.panelButtons.Controls.Add(this.btnResetSignature);
            this.panelButtons.Location = new Point(44, 75);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new Size(494, 700);
            this.panelButtons.TabIndex = 4;

            // lblStatus
            this.lblStatus.Font = new Font("Segoe UI", 9.5F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.lblStatus.ForeColor = Color.FromArgb(68, 68, 68);
            this.lblStatus.Location = new Point(0, 640);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new Size(491, 57);
            this.lblStatus.TabIndex = 3;
            this.lblStatus.Text = "Status: Aștept comandă ...";

            // btnResetSignature
            this.btnResetSignature.BackColor = Color.FromArgb(25, 75, 155);
            this.btnResetSignature.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnResetSignature.ForeColor = Color.White;
            this.btnResetSignature.Location = new Point(40, 0);
            this.btnResetSignature.Margin = new Padding(0);
            this.btnResetSignature.Name = "btnResetSignature";
            this.btnResetSignature.Size = new Size(421, 72);
            this.btnResetSignature.TabIndex = 0;
            this.btnResetSignature.Text = "Resetare semnătură electronică";
            this.btnResetSignature.UseVisualStyleBackColor = false;
            this.btnResetSignature.Click += new EventHandler(this.btnResetSignature_Click);

            // btnResetPrinter
            this.btnResetPrinter.BackColor = Color.FromArgb(25, 75, 155);
            this.btnResetPrinter.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnResetPrinter.ForeColor = Color.White;
            this.btnResetPrinter.Location = new Point(40, 80);
            this.btnResetPrinter.Margin = new Padding(0);
            this.btnResetPrinter.Name = "btnResetPrinter";
            this.btnResetPrinter.Size = new Size(421, 72);
            this.btnResetPrinter.TabIndex = 1;
            this.btnResetPrinter.Text = "Resetare imprimantă";
            this.btnResetPrinter.UseVisualStyleBackColor = false;
            this.btnResetPrinter.Click += new EventHandler(this.btnResetPrinter_Click);

            // btnResetBrowser
            this.btnResetBrowser.BackColor = Color.FromArgb(25, 75, 155);
            this.btnResetBrowser.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnResetBrowser.ForeColor = Color.White;
            this.btnResetBrowser.Location = new Point(40, 160);
            this.btnResetBrowser.Margin = new Padding(0);
            this.btnResetBrowser.Name = "btnResetBrowser";
            this.btnResetBrowser.Size = new Size(421, 72);
            this.btnResetBrowser.TabIndex = 2;
            this.btnResetBrowser.Text = "Resetare browser";
            this.btnResetBrowser.UseVisualStyleBackColor = false;
            this.btnResetBrowser.Click += new EventHandler(this.btnResetBrowser_Click);

            // btnCheckInternet
            this.btnCheckInternet.BackColor = Color.FromArgb(25, 75, 155);
            this.btnCheckInternet.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnCheckInternet.ForeColor = Color.White;
            this.btnCheckInternet.Location = new Point(40, 240);
            this.btnCheckInternet.Margin = new Padding(0);
            this.btnCheckInternet.Name = "btnCheckInternet";
            this.btnCheckInternet.Size = new Size(421, 72);
            this.btnCheckInternet.TabIndex = 4;
            this.btnCheckInternet.Text = "Verificare internet";
            this.btnCheckInternet.UseVisualStyleBackColor = false;
            this.btnCheckInternet.Click += new EventHandler(this.btnCheckInternet_Click);

            // btnResetNetwork
            this.btnResetNetwork.BackColor = Color.FromArgb(25, 75, 155);
            this.btnResetNetwork.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnResetNetwork.ForeColor = Color.White;
            this.btnResetNetwork.Location = new Point(40, 320);
            this.btnResetNetwork.Margin = new Padding(0);
            this.btnResetNetwork.Name = "btnResetNetwork";
            this.btnResetNetwork.Size = new Size(421, 72);
            this.btnResetNetwork.TabIndex = 5;
            this.btnResetNetwork.Text = "Resetare rețea";
            this.btnResetNetwork.UseVisualStyleBackColor = false;
            this.btnResetNetwork.Click += new EventHandler(this.btnResetNetwork_Click);

            // btnCleanPC
            this.btnCleanPC.BackColor = Color.FromArgb(25, 75, 155);
            this.btnCleanPC.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnCleanPC.ForeColor = Color.White;
            this.btnCleanPC.Location = new Point(40, 400);
            this.btnCleanPC.Margin = new Padding(0);
            this.btnCleanPC.Name = "btnCleanPC";
            this.btnCleanPC.Size = new Size(421, 72);
            this.btnCleanPC.TabIndex = 6;
            this.btnCleanPC.Text = "Curățare calculator";
            this.btnCleanPC.UseVisualStyleBackColor = false;
            this.btnCleanPC.Click += new EventHandler(this.btnCleanPC_Click);

            // btnRestartPC
            this.btnRestartPC.BackColor = Color.FromArgb(25, 75, 155);
            this.btnRestartPC.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnRestartPC.ForeColor = Color.White;
            this.btnRestartPC.Location = new Point(40, 480);
            this.btnRestartPC.Margin = new Padding(0);
            this.btnRestartPC.Name = "btnRestartPC";
            this.btnRestartPC.Size = new Size(421, 72);
            this.btnRestartPC.TabIndex = 7;
            this.btnRestartPC.Text = "Restart calculator";
            this.btnRestartPC.UseVisualStyleBackColor = false;
            this.btnRestartPC.Click += new EventHandler(this.btnRestartPC_Click);

            // btnAssistTelviro
            this.btnAssistTelviro.BackColor = Color.FromArgb(200, 100, 20);
            this.btnAssistTelviro.Font = new Font("Segoe UI", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnAssistTelviro.ForeColor = Color.White;
            this.btnAssistTelviro.Location = new Point(40, 560);
            this.btnAssistTelviro.Margin = new Padding(0);
            this.btnAssistTelviro.Name = "btnAssistTelviro";
            this.btnAssistTelviro.Size = new Size(421, 72);
            this.btnAssistTelviro.TabIndex = 8;
            this.btnAssistTelviro.Text = "Asistență Telviro";
            this.btnAssistTelviro.UseVisualStyleBackColor = false;
            this.btnAssistTelviro.Click += new EventHandler(this.btnAssistTelviro_Click);

            // btnInfo
            this.btnInfo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnInfo.FlatStyle = FlatStyle.Flat;
            this.btnInfo.FlatAppearance.BorderColor = Color.FromArgb(180, 180, 180);
            this.btnInfo.Font = new Font("Segoe UI", 8f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnInfo.ForeColor = Color.FromArgb(100, 100, 100);
            this.btnInfo.Location = new Point(475, 745);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new Size(90, 35);
            this.btnInfo.TabIndex = 9;
            this.btnInfo.Text = "Ajutor";
            this.btnInfo.UseVisualStyleBackColor = true;
            this.btnInfo.Cursor = Cursors.Hand;
            this.btnInfo.Click += new EventHandler(this.btnInfo_Click);

            // MainForm
            this.AutoScaleDimensions = new SizeF(9F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(580, 790);
            this.Controls.Add(this.btnInfo);
            this.Controls.Add(this.panelButtons);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Asistent IT – Cabinet Medical";
            try
            {
                this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            }
            catch { }
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components;
        private Label lblTitle;
        private Panel panelButtons;
        /// <summary>
        /// Single status line written by SetStatus; every routine reports its progress and errors
        /// here.
        /// </summary>
        private Label lblStatus;
        private Button btnInfo;
        /// <summary>
        /// The eight action buttons below are the ones SetButtons switches together.
        /// </summary>
        private RoundedButton btnResetSignature;
        private RoundedButton btnResetPrinter;
        private RoundedButton btnResetBrowser;
        private RoundedButton btnCheckInternet;
        private RoundedButton btnResetNetwork;
        private RoundedButton btnCleanPC;
        private RoundedButton btnRestartPC;
        private RoundedButton btnAssistTelviro;
    }
}
