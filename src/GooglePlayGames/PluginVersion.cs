/*
 * Constants identifying the plugin version and the minimum Google Play services version code it
 * needs.
 */
namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const int VersionInt = 0x911;
        public const string VersionString = "0.9.11";
        public const long MinGmsCoreVersionCode = 6111000L;
    }
}
