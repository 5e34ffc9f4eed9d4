using System;
using System.Collections.Generic;

namespace Dorvimex.Globalization.Languages
{
    /// <summary>
    /// Base provider holding the language list and the missing-key message.
    /// </summary>
    public class BaseLanguage : ILanguage
    {
        public const string KeyMissingStr = "--- Language key is missing!";
        public string KeyMissing { get { return KeyMissingStr; } }
        public virtual string Get(string key)
        {
            // Returns an empty string, not KeyMissing, for every key unless a subclass overrides
            // Get.
            return string.Empty;
        }

        /// <summary>
        /// Gets all available languages
        /// </summary>
        public IList<LanguageInfo> Languages
        {
            get
            {
                // Returns the live list itself, so callers can add or remove entries.
                return languages;
            }
        }

        /// <summary>
        /// Gets language by key
        /// </summary>
        /// <param name="key">Language key</param>
        /// <returns>LanguageInfo if language was found otherwise null</returns>
        public LanguageInfo GetLanguageByKey(string key)
        {
            foreach (var info in languages)
            {
                // Case is ignored, so "EN" and "en" match the same entry. The first match in list
                // order wins when keys repeat. A null key matches only an entry whose Key is also
                // null.
                if (string.Equals(info.Key, key, StringComparison.InvariantCultureIgnoreCase))
                    return info;
            }

            return null;
        }

        /// <summary>
        /// Starts empty, so GetLanguageByKey returns null until a subclass fills the list.
        /// </summary>
        protected IList<LanguageInfo> languages = new List<LanguageInfo>();
    }
}
