/*
 * Compile-time version constants for the Play Games plugin. VersionKey is set to
 * VersionKeyNativeCRM, so code that reads VersionKey picks up whichever key that alias names.
 */
namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const string VersionKeyCPP = "00911";

        public const string VersionKeyU5 = "00915";

        public const string VersionKey27Patch = "00927a";

        public const string VersionKeyJarResolver = "00928";

        public const string VersionKeyNativeCRM = "00930";

        public const int VersionInt = 2352;

        public const string VersionString = "0.9.30";

        /// <summary>
        /// Alias for the current version key.
        /// </summary>
        public const string VersionKey = VersionKeyNativeCRM;

        public const int MinGmsCoreVersionCode = 8487000;

        public const string PlayServicesVersionConstraint = "8.4+";
    }
}
