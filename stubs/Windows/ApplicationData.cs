// Stand-in for the Windows app-data store (Windows.Storage.ApplicationData), compiled only into the Linux build,
// where these types take the place of the Windows SDK's. LocalSettings.Values is a dictionary kept in memory for
// the process; as on Windows, a missing key reads as null through the indexer.
using System;
using System.Collections.Generic;

namespace Windows.Storage
{
    public sealed class ApplicationData
    {
        public static ApplicationData Current { get; } = new ApplicationData();

        public ApplicationDataContainer LocalSettings { get; } = new ApplicationDataContainer();

        /// <summary>There is no package folder on Linux; settings such as logDir are set instead.</summary>
        public StorageFolder LocalFolder => throw new PlatformNotSupportedException("No app package folder on Linux.");
    }

    public sealed class ApplicationDataContainer
    {
        public ApplicationDataValues Values { get; } = new ApplicationDataValues();
    }

    public sealed class ApplicationDataValues : Dictionary<string, object>
    {
        public new object this[string key]
        {
            get => TryGetValue(key, out object value) ? value : null;
            set => base[key] = value;
        }
    }
}
