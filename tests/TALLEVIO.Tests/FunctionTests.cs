using System;
using System.IO;
using Microsoft.Win32;
using Xunit;

namespace TALLEVIO.Tests
{
    public class FunctionTests
    {
        static FunctionTests()
        {
            // Mono keeps HKLM in files under MONO_REGISTRY_PATH; each test run gets its own.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "tallevio-registry-" + Guid.NewGuid().ToString("N")));
        }

        private static void AddApp(string uninstallKey, string name, string displayName)
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(uninstallKey + "\\" + name))
                key.SetValue("DisplayName", displayName);
        }

        [Fact]
        public void UninstallKeysAreFoundByDisplayNameInBothViews()
        {
            const string uninstall = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            Assert.Null(Function.GetUninstallAppKey("Data Connection", true));
            AddApp(uninstall, "A", "Data Connection For TS-45");
            AddApp(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall", "B", "Data Connection");
            AddApp(uninstall, "C", "Microsoft Visual C++ 2010  x86 Redistributable - 10.0.40219");

            Assert.Equal("Data Connection", Function.GetUninstallAppKey("Data Connection", true).GetValue("DisplayName"));
            Assert.Equal("Data Connection For TS-45", Function.GetUninstallAppKey("For TS-45", false).GetValue("DisplayName"));
            Assert.Null(Function.GetUninstallAppKey("For TS-45", true));
            Assert.NotNull(Function.GetUninstallAppKey2("Microsoft Visual C++ 2010", "Redistributable", "10.0.40219"));
            Assert.Null(Function.GetUninstallAppKey2("Microsoft Visual C++ 2010", "Redistributable", "10.0.30319"));
        }
    }
}
