/*
 * Defines fixed strings shared by the add-in: its version, the custom schema and domain names, and
 * the string codes for login outcomes.
 */
using Launcher.TaAspApis.Constants;
using Launcher.Types;

namespace CALVINOR.API_Common
{
    internal static class CommonConstant
    {
        internal const string Version = "2.0.2";
        private const string CustomSchemaStaging = "stg-launch-calvinor-api";
        private const string CustomSchemaRelease = "launch-calvinor-api";
        /// <summary>
        /// Bound to the release name at compile time, so every reader of CustomSchema gets the
        /// release schema.
        /// </summary>
        internal const string CustomSchema = CustomSchemaRelease;
        internal const string CustomDomain = "broker-portal.example";
    }

    public static class LoginStatus
    {
        public const string Ok = "ok";
        public const string Logout = "logout";
        public const string VersionError = "version_error";
        public const string Fail = "fail";
    }
}
