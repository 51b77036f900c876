namespace TALLEVIO
{
    public static class Constant
    {
        /// <summary>Display names of Data Connection that are always looked for first, by exact name.</summary>
        public static readonly string[] FORCE_UNINSTALL_DC = { "Data Connection" };
    }
}
