/*
 * Builds and parses version strings made of "ver=" followed by the application version.
 */
using UnityEngine;

namespace Vellezo.Rlcs.Management.Persistence.Serializers
{
    /// <summary>
    /// Utility class to adjust game repositories meta data.
    /// </summary>
    public static class VersionReadWriter
    {
        private const string versionHeader = "ver=";

        public static string ComposeFullVersionString()
        {
            return versionHeader + Application.version;
        }

        public static string ReadVersionNumber(string fullVersionHeader)
        {
            if (!fullVersionHeader.Contains (versionHeader))
            {
                return string.Empty;
            }

            // Example: "ver=1.4.0" gives "1.4.0". Any input without "ver=" gives an empty string,
            // and a null input throws.
            return fullVersionHeader.Replace(versionHeader, string.Empty);
        }
    }
}
