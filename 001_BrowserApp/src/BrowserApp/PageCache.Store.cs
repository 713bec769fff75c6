using System;
using System.Collections.Generic;
using System.IO;
using Browser;
using Newtonsoft.Json;

namespace BrowserApp
{
    #region キャッシュ
    /// <summary>
    /// Entries are kept in one JSON file per store in the settings folder, keyed by the look-up's
    /// keys. An entry holds the time it was stored (ticks), its image and, for pages, the title.
    /// </summary>
    public partial class PageCache
    {
        public Dictionary<string, object>? Get(params string[] keys)
        {
            Load().TryGetValue(string.Join("\n", keys), out var entry);
            return entry;
        }

        /// <summary>A page's title and icon, keyed by the page and the address the view started on.</summary>
        public void Set(string pageUrl, string startUrl, string title, byte[] image)
        {
            Store(new[] { pageUrl, startUrl, StringTable.DecodeSegment1966Len6() }, new Dictionary<string, object>
            {
                [StringTable.DecodeSegment536Len18()] = DateTime.Now.Ticks,
                [StringTable.DecodeSegment3582Len10()] = title,
                [StringTable.DecodeSegment650Len8()] = image,
            });
        }

        /// <summary>An icon, keyed by its icon key.</summary>
        public void Set(string iconKey, byte[] image)
        {
            Store(new[] { iconKey, StringTable.DecodeSegment650Len8() }, new Dictionary<string, object>
            {
                [StringTable.DecodeSegment536Len18()] = DateTime.Now.Ticks,
                [StringTable.DecodeSegment650Len8()] = image,
            });
        }

        public void Clear()
        {
            File.Delete(FilePath);
        }

        private string FilePath => Path.Combine(SettingFile.Folder, storeName + ".json");

        private void Store(string[] keys, Dictionary<string, object> entry)
        {
            var entries = Load();
            entries[string.Join("\n", keys)] = entry;
            Directory.CreateDirectory(SettingFile.Folder);
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(entries));
        }

        private Dictionary<string, Dictionary<string, object>> Load()
        {
            if (!File.Exists(FilePath)) return new Dictionary<string, Dictionary<string, object>>();
            return JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, object>>>(File.ReadAllText(FilePath),
                new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
        }
    }
    #endregion

    #region プロファイル
    public static class ProfileFolder
    {
        /// <summary>The user data folder of a profile, under the given root or the settings folder.</summary>
        public static string Resolve(string profile, string? root)
        {
            return Path.Combine(root ?? SettingFile.Folder, profile);
        }
    }
    #endregion
}
