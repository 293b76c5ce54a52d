/*
 * Derives a per-user pipe name and holds the data a login session carries: branch and account
 * codes, session keys, cookies, an enable flag and a version. The pipe name is the SHA-256 hex
 * digest of the current Windows user's SID joined to a fixed base name, so each user gets a
 * different name. If the current identity has no SID, the base name is used unchanged.
 */
using System.Net;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;

namespace CALVINOR.API_Common
{
    static class LoginSessionsConst
    {
        public static readonly string _pipeName = "calvinor.launcher.pipe.v1";
        public static string PipeName
        {
            get
            {
                var sid = System.Security.Principal.WindowsIdentity.GetCurrent().User;
                if(sid != null)
                {
                    using var sha = System.Security.Cryptography.SHA256.Create();
                    if (sha != null)
                    {
                        // Hashes "<SID>.<base name>" as UTF-8. BitConverter gives pairs such as
                        // "AB-CD", and removing the dashes leaves 64 uppercase hex characters.
                        return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(sid.Value + "." + _pipeName))).Replace("-", "");
                    }
                }
                return _pipeName;
            }
        }
    }

public class LoginSessions
    {
        public string BranchCode { get; set; } = default!;
        public string AccountCode { get; set; } = default!;
        public bool HasMarginAccount { get; set; }
        public string wolfSessionKey { get; set; } = default!;

        public CookieInfo[] Cookies { get; set; } = default!;

        public string AccountID { get; set; } = default!;

        public string taXSessionID { get; set; } = default!;

        public string taAspXSessionID { get; set; } = default!;
        public bool IsEnable { get; set; } = false;

        public string Version { get; set; } = default!;

        public class CookieInfo
        {
            /// <summary>
            /// Starts every field as an empty string rather than null.
            /// </summary>
            public CookieInfo()
            {
                this.Key = "";
                this.Value = "";
                this.Path = "";
                this.Domain = "";
            }

            /// <summary>
            /// Copies only the name, value, path and domain from the Cookie, so expiry and flags
            /// are not kept.
            /// </summary>
            public CookieInfo(Cookie cookie)
            {
                this.Key = cookie.Name;
                this.Value = cookie.Value;
                this.Path = cookie.Path;
                this.Domain = cookie.Domain;
            }

            public string Key { get; set; } = default!;
            public string Value { get; set; } = default!;
            public string Path { get; set; } = default!;
            public string Domain { get; set; } = default!;
        }
    }
}
