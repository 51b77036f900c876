using Microsoft.Win32;
using Xunit;

namespace TALLEVIO.Tests
{
    public class FunctionTests
    {
        public FunctionTests()
        {
            // xUnit builds a new instance per test, so every test starts on a freshly isolated
            // registry.
            RunFolder.IsolateRegistry();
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
            Assert.Null(Function.GetUninstallAppKey("Fiber Viewer", true));
            AddApp(uninstall, "A", "Fiber Viewer For TS-45");
            AddApp(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall", "B", "Fiber Viewer");
            AddApp(uninstall, "C", "Microsoft Visual C++ 2010  x86 Redistributable - 10.0.40219");

            // With true the whole DisplayName must match, and the WOW6432Node view is searched
            // too. With false a part of the name is enough.
            Assert.Equal("Fiber Viewer", Function.GetUninstallAppKey("Fiber Viewer", true).GetValue("DisplayName"));
            Assert.Equal("Fiber Viewer For TS-45", Function.GetUninstallAppKey("For TS-45", false).GetValue("DisplayName"));
            Assert.Null(Function.GetUninstallAppKey("For TS-45", true));
            Assert.NotNull(Function.GetUninstallAppKey("Microsoft Visual C++ 2010", "Redistributable", "10.0.40219"));
            // The three-part lookup also needs the version text. Only the 10.0.40219 entry exists,
            // so 10.0.30319 finds nothing.
            Assert.Null(Function.GetUninstallAppKey("Microsoft Visual C++ 2010", "Redistributable", "10.0.30319"));
        }

        [Fact]
        public void DecodeSwapsEachPairOfBytesAndLeavesAnOddLastOne()
        {
            // Pairs are swapped: 2,1 becomes 1,2 and 4,3 becomes 4,3. The odd fifth byte stays in
            // place.
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, Shuffle.Decode(new byte[] { 2, 1, 4, 3, 5 }));
            Assert.Empty(Shuffle.Decode(new byte[0]));
        }
    }
}
