/*
 * Constants for the plugin's version number, version string and minimum GMS core version.
 */
namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const int VersionInt = 2321;
        public const string VersionString = "0.9.11";

        public const long MinGmsCoreVersionCode = 6111000;
    }
}
