/*
 * Reports whether the OS is 64-bit and which .NET versions are present. The registry scan under
 * NDP folds each Version value it finds into a running maximum through MaxVersion, and disposes
 * every key it opens.
 */
using System;
using Microsoft.Win32;

namespace TALLEVIO
{
    public static class InstallationManager
    {
        private const string ndpKeyName = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";

        public static bool Is64BitOS()
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>True when the running runtime is version 4 or later.</summary>
        public static bool IsDotNetVersion4x()
        {
            return Environment.Version.Major >= 4;
        }

        /// <summary>
        /// The highest "Version" value of the installed .NET Frameworks (the v* keys under NDP and
        /// their Full and Client keys), compared as strings; "" when there is none.
        /// </summary>
        public static string GetDotNetMaxVersion()
        {
            string maxVersion = "";
            using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(ndpKeyName))
            {
                // Without the NDP key, the empty string is returned, meaning no framework was
                // found.
                if (ndpKey == null)
                    return maxVersion;
                foreach (string versionKeyName in ndpKey.GetSubKeyNames())
                {
                    if (!versionKeyName.StartsWith("v"))
                        continue;
                    using (RegistryKey versionKey = ndpKey.OpenSubKey(versionKeyName))
                    {
                        maxVersion = MaxVersion(maxVersion, versionKey);
                        foreach (string profile in new string[] { "Full", "Client" })
                        {
                            using (RegistryKey profileKey = versionKey.OpenSubKey(profile))
                            {
                                // Only some version keys have Full or Client subkeys, so a missing
                                // one is skipped.
                                if (profileKey != null)
                                    maxVersion = MaxVersion(maxVersion, profileKey);
                            }
                        }
                    }
                }
            }
            return maxVersion;
        }

        private static string MaxVersion(string maxVersion, RegistryKey key)
        {
            // A missing or non-string Version value becomes null here, which leaves maxVersion
            // unchanged.
            string version = key.GetValue("Version") as string;
            // The comparison goes character by character, so "4.8.03761" beats "4.0.30319" because
            // '8' sorts after '0'. Any non-empty version beats the starting "".
            return (version != null && version.CompareTo(maxVersion) > 0) ? version : maxVersion;
        }
    }
}
