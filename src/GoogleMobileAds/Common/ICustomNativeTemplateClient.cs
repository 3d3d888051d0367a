using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This is an abstraction over the native client interface defined in the various platforms. It
    /// is added because the implementation for android uses jar files and they are not accessible
    /// to other methods across platform.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();

        /// <summary>
        /// Images come back as raw bytes and text as strings, each found by key.
        /// </summary>
        byte[] GetImageByteArray(string key);

        List<string> GetAvailableAssetNames();

        string GetText(string key);

        void PerformClick(string assetName);

        void RecordImpression();
    }
}
