// Stand-in for the Data Connection program that the Data Connection package installs: only its
// product version matters, which the uninstall dialog shows.
using System.Reflection;

[assembly: AssemblyVersion("2.1.0.4")]
[assembly: AssemblyFileVersion("2.1.0.4")]
[assembly: AssemblyInformationalVersion("2.1.0.4")]

static class DataConnection
{
    static void Main()
    {
    }
}
