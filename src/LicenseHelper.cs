/*
 * Keeps the application's license state: a hardware fingerprint, an online validation call and two
 * files under the local application data folder. ValidateLicenseOnline posts the key, the
 * fingerprint and the machine name to a remote validate_license RPC endpoint. It reads the reply
 * with small string scanners instead of a JSON library, and on success rewrites the cache file.
 * The key file holds the last accepted key; the cache file holds the last validation time, the
 * expiry and the client name, separated by '|'. The same cache file also marks the trial start, so
 * CheckGracePeriod, GetRemainingTrialDays and StartTrialPeriod all share one timestamp.
 */
using System;
using System.IO;
using System.Management;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;

namespace AsistentIT
{
    /// <summary>
    /// Parsed server reply; ExpiresAt stays null when expires_at is missing, null or cannot be
    /// parsed.
    /// </summary>
    public class LicenseResult
    {
        public bool Valid { get; set; }
        public DateTime? ExpiresAt { get; set; }
        public string ErrorMessage { get; set; }
        public string ClientName { get; set; }
    }

    public static class LicenseHelper
    {
        /// <summary>
        /// The ASISTENTIT_LICENSE_URL environment variable overrides the endpoint base; it is read
        /// once, when the class is first used.
        /// </summary>
        private static readonly string SupabaseUrl = Environment.GetEnvironmentVariable("ASISTENTIT_LICENSE_URL") ?? "https://licensing.example";
        /// <summary>
        /// Sent both as the apikey header and as the bearer token on every validation request.
        /// </summary>
        private const string SupabaseAnonKey = "YOUR_SUPABASE_ANON_KEY";

        /// <summary>
        /// Used both as the offline grace window and as the trial length.
        /// </summary>
        private const int GracePeriodDays = 30;

        private static readonly string AppDataDir = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
            "AsistentIT");

        private static readonly string KeyFilePath = Path.Combine(AppDataDir, "license.dat");
        /// <summary>
        /// Cache format is lastValidationUtc|expiresAt|clientName, with timestamps in round-trip
        /// "o" form and the expiry left empty when unknown.
        /// </summary>
        private static readonly string CacheFilePath = Path.Combine(AppDataDir, "license.cache");

        // Reutilizam HttpClient pentru a evita socket exhaustion
        private static readonly HttpClient httpClient = new HttpClient();

        // ========================= HARDWARE ID =========================

        public static string GetHardwareId()
        {
            // Stays UNKNOWN when the WMI query throws, returns no board or gives a null serial;
            // every such machine then hashes to the same ID.
            string id = "UNKNOWN";
            try
            {
                using (var searcher = new ManagementObjectSearcher("SELECT SerialNumber FROM Win32_BaseBoard"))
                {
                    foreach (ManagementObject obj in searcher.Get())
                    {
                        id = obj["SerialNumber"]?.ToString() ?? "UNKNOWN";
                        // Only the first board returned is used.
                        break;
                    }
                }
            }
            catch { }

            // SHA256 hash la 16 caractere hex
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(id));
                var sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("X2"));
                }
                // SHA-256 gives 32 bytes, which is 64 upper-case hex characters; only the first 16
                // are kept, so the ID is always 16 characters whatever the serial's length.
                return sb.ToString().Substring(0, 16);
            }
        }

        // ========================= ONLINE VALIDATION =========================

        public static async Task<LicenseResult> ValidateLicenseOnline(string licenseKey)
        {
            try
            {
                string hardwareId = GetHardwareId();
                string deviceName = Environment.MachineName;

                // The body is built by hand, and EscapeJson escapes only backslashes and double
                // quotes.
                string requestBody = "{\"p_license_key\":\"" + EscapeJson(licenseKey) + "\"," +
                                     "\"p_hardware_id\":\"" + EscapeJson(hardwareId) + "\"," +
                                     "\"p_device_name\":\"" + EscapeJson(deviceName) + "\"}";

                var request = new HttpRequestMessage(HttpMethod.Post, SupabaseUrl + "/rest/v1/rpc/validate_license");
                request.Headers.Add("apikey", SupabaseAnonKey);
                request.Headers.Add("Authorization", "Bearer " + SupabaseAnonKey);
                request.Content = new StringContent(requestBody, Encoding.UTF8, "application/json");

                // SendAsync does not throw on an error status, so the body is parsed anyway;
                // without "valid":true in it the result is simply invalid.
                var response = await httpClient.SendAsync(request);
                string json = await response.Content.ReadAsStringAsync();

                // Parsare manuala JSON (fara dependinte)
                bool valid = ContainsJsonBool(json, "valid", true);
                string expiresAtStr = ExtractJsonValue(json, "expires_at");
                string errorMessage = ExtractJsonValue(json, "error_message");
                string clientName = ExtractJsonValue(json, "client_name");

                var result = new LicenseResult
                {
                    Valid = valid,
                    ErrorMessage = errorMessage,
                    ClientName = clientName
                };

                DateTime parsedDate;
                // An unparseable date leaves ExpiresAt null instead of failing the whole
                // validation.
                if (!string.IsNullOrEmpty(expiresAtStr) && DateTime.TryParse(expiresAtStr, out parsedDate))
                {
                    result.ExpiresAt = parsedDate;
                }

                // Actualizam cache-ul local daca validarea e cu succes
                if (valid)
                {
                    // Only a valid reply refreshes the cache, which restarts the 30-day offline
                    // window from now.
                    SaveCachedValidation(result.ExpiresAt, clientName);
                }

                return result;
            }
            catch
            {
                // Timeout, fara internet, orice exceptie — fallback
                return null;
            }
        }

        private static string EscapeJson(string s)
        {
            // A null value becomes an empty JSON string.
            if (s == null) return "";
            return s.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        /// <summary>
        /// For {"valid": true} the search finds the quoted key, steps key.Length + 2 to the
        /// character after its closing quote, skips ':' and spaces, then compares the next four
        /// characters with "true"; a missing key or any other value gives false.
        /// </summary>
        private static bool ContainsJsonBool(string json, string key, bool value)
        {
            // Cautam "key":true sau "key":false
            int idx = json.IndexOf("\"" + key + "\"");
            if (idx < 0) return false;
            int colonIdx = idx + key.Length + 2;
            // Sarim peste spatii si :
            while (colonIdx < json.Length && (json[colonIdx] == ' ' || json[colonIdx] == ':')) colonIdx++;
            string expected = value ? "true" : "false";
            return colonIdx + expected.Length <= json.Length &&
                   json.Substring(colonIdx, expected.Length) == expected;
        }

        /// <summary>
        /// Starts from the first occurrence of the quoted key, as ContainsJsonBool does. A quoted
        /// value is returned up to the next double quote without unescaping; a value starting with
        /// n gives null. Anything else, such as "days": 5} giving "5", runs to the next comma or
        /// closing brace and is trimmed.
        /// </summary>
        private static string ExtractJsonValue(string json, string key)
        {
            int idx = json.IndexOf("\"" + key + "\"");
            if (idx < 0) return null;
            int start = idx + key.Length + 2; // +2 pentru ghilimelele cheii
            // Sarim peste spatii si :
            while (start < json.Length && (json[start] == ' ' || json[start] == ':')) start++;
            // A key with nothing after its colon, at the very end of the text, gives null.
            if (start >= json.Length) return null;

            // Daca e string (cu ghilimele)
            if (json[start] == '"')
            {
                int end = json.IndexOf('"', start + 1);
                // An unterminated string value gives null.
                if (end < 0) return null;
                return json.Substring(start + 1, end - start - 1);
            }

            // Daca e null
            if (json[start] == 'n') return null;

            // Daca e boolean sau numar — pana la , sau }
            int stop = start;
            while (stop < json.Length && json[stop] != ',' && json[stop] != '}') stop++;
            return json.Substring(start, stop - start).Trim();
        }

        // ========================= LOCAL CACHE =========================

        public static void SaveKey(string licenseKey)
        {
            // Creates the folder on first save; WriteAllText replaces any earlier key.
            Directory.CreateDirectory(AppDataDir);
            File.WriteAllText(KeyFilePath, licenseKey);
        }

        public static string LoadKey()
        {
            if (!File.Exists(KeyFilePath)) return null;
            string key = File.ReadAllText(KeyFilePath).Trim();
            // A file holding only whitespace counts as no key.
            return string.IsNullOrEmpty(key) ? null : key;
        }

        public static void SaveCachedValidation(DateTime? expiresAt, string clientName = null)
        {
            Directory.CreateDirectory(AppDataDir);
            // Stamps the current UTC time as the last validation; a null expiry leaves the middle
            // field empty, as in a trial start.
            string content = DateTime.UtcNow.ToString("o") + "|" +
                             (expiresAt.HasValue ? expiresAt.Value.ToString("o") : "") + "|" +
                             clientName;
            File.WriteAllText(CacheFilePath, content);
        }

        /// <summary>
        /// Overload for callers that do not need the cached client name.
        /// </summary>
        public static bool CheckGracePeriod(out DateTime? expiresAt)
        {
            string clientName;
            return CheckGracePeriod(out expiresAt, out clientName);
        }

        public static bool CheckGracePeriod(out DateTime? expiresAt, out string clientName)
        {
            expiresAt = null;
            clientName = null;

            // No cache means no earlier validation and no trial, so there is no grace period.
            if (!File.Exists(CacheFilePath)) return false;

            try
            {
                string[] parts = File.ReadAllText(CacheFilePath).Trim().Split('|');
                if (parts.Length < 1) return false;

                DateTime lastValidation;
                // An unreadable first field fails the check instead of guessing a date.
                if (!DateTime.TryParse(parts[0], out lastValidation)) return false;

                DateTime expiryDate;
                // A cached expiry already in the past rejects the grace period even when the last
                // validation is recent; otherwise only the age of the last validation, at most
                // GracePeriodDays, decides. A cache written by StartTrialPeriod has no expiry, so
                // only its age counts.
                if (parts.Length > 1 && !string.IsNullOrEmpty(parts[1]) && DateTime.TryParse(parts[1], out expiryDate))
                {
                    expiresAt = expiryDate;
                }

                if (parts.Length > 2 && !string.IsNullOrEmpty(parts[2]))
                {
                    clientName = parts[2];
                }

                // Verificam daca licenta a expirat
                if (expiresAt.HasValue && expiresAt.Value < DateTime.UtcNow)
                    return false;

                // Verificam grace period
                return (DateTime.UtcNow - lastValidation).TotalDays <= GracePeriodDays;
            }
            catch
            {
                // Any read or parse exception counts as outside the grace period.
                return false;
            }
        }

        /// <summary>
        /// Returns null when there is no cache, the third field is empty or the file cannot be
        /// read.
        /// </summary>
        public static string GetCachedClientName()
        {
            if (!File.Exists(CacheFilePath)) return null;
            try
            {
                string[] parts = File.ReadAllText(CacheFilePath).Trim().Split('|');
                return parts.Length > 2 && !string.IsNullOrEmpty(parts[2]) ? parts[2] : null;
            }
            catch { return null; }
        }

        public static void StartTrialPeriod()
        {
            // An existing cache, whether from an earlier trial or an online validation, is left
            // untouched, so clicking again does not restart the trial.
            if (File.Exists(CacheFilePath)) return; // Perioada de proba a inceput deja
            SaveCachedValidation(null);
        }

        public static int GetRemainingTrialDays()
        {
            if (!File.Exists(CacheFilePath)) return 0;
            try
            {
                string[] parts = File.ReadAllText(CacheFilePath).Trim().Split('|');
                if (parts.Length < 1) return 0;
                DateTime startDate;
                if (!DateTime.TryParse(parts[0], out startDate)) return 0;
                // Elapsed time is truncated to whole days, so 12.7 days gives 30 - 12 = 18.
                // Negative results clamp to 0, and a missing or unreadable cache also gives 0.
                int remaining = GracePeriodDays - (int)(DateTime.UtcNow - startDate).TotalDays;
                return remaining < 0 ? 0 : remaining;
            }
            catch { return 0; }
        }

        /// <summary>
        /// Each delete ignores its own errors. Once both files are gone, the next StartTrialPeriod
        /// writes a fresh trial start.
        /// </summary>
        public static void ClearLicense()
        {
            try { if (File.Exists(KeyFilePath)) File.Delete(KeyFilePath); } catch { }
            try { if (File.Exists(CacheFilePath)) File.Delete(CacheFilePath); } catch { }
        }
    }
}
