namespace GooglePlayGames
{
    // Class to hold version numbers for this library
    public class PluginVersion
    {
        // The version identifier for the code change only.
        public const int VersionInt = 2306;

        // A human readable version string.
        public const string VersionString = "0.9.02";

        // The Minimum required GmsCore version code.
        public const long MinGmsCoreVersionCode = 4452000L;
    }
}
