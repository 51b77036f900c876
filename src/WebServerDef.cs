/*
 * Holds the root storage location constant and an enum naming firmware kinds, from not available
 * through main.
 */
namespace TALLEVIO
{
    public static class WebServerDef
    {
        //Root Url
        public const string ROOT_LOCATION_SERVER_STORAGE = "https://downloads.example/_dataservice";
        
    }
    public enum enumFirmwareType
    {
        FIRMWARE_NOTAVAILABLE,
        FIRMWARE_BOARDTESTER,
        FIRMWARE_BOOT,
        FIRMWARE_MAIN
    }
}
