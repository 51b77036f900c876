namespace TALLEVIO
{
    /// <summary>
    /// Holds the version information of the packages on the update server.
    /// </summary>
    public static class WebFiles
    {
        public static VersionManagerClass Version;

        public static void Init()
        {
            Version = new VersionManagerClass();
        }
    }
}
