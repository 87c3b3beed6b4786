namespace Melrorix.Update.Line
{
    /// <summary>
    /// What the updater works on: the local version (Setting.xml) and the version that the update check found.
    /// </summary>
    public static class UpdateConfig
    {
        public static UpdateVersion version = new UpdateVersion();

        /// <summary>
        /// Runs the update check for the version in Setting.xml; a missing Setting.xml or a failed check leaves no update.
        /// </summary>
        public static UpdateVersion Load()
        {
            LocalConfig local = LocalSetting.ConfigInfo;
            version = new UpdateVersion { OldVersion = local == null ? null : local.VersionCode };
            VersionInfo remote = version.OldVersion == null ? null : RemoteSetting.CheckUpdate(version.OldVersion);
            if (remote != null)
            {
                version.NewVersion = remote.appVersion;
                version.Desc = remote.releaseNote;
                version.UpdateUrl = remote.NeedUpdate ? remote.downloadUrl : null;
            }
            return version;
        }
    }

    public class UpdateVersion
    {
        public string OldVersion { get; set; }
        public string NewVersion { get; set; }
        public string Desc { get; set; }
        /// <summary>
        /// The package to download; empty when there is nothing newer.
        /// </summary>
        public string UpdateUrl { get; set; }
    }
}
