using System.Collections.Generic;

namespace Dorvimex.Globalization.Languages
{
    /// <summary>
    /// Provides base Language Interface
    /// </summary>
    public interface ILanguage
    {
        /// <summary>
        /// Property that returns Missing language key message
        /// </summary>
        string KeyMissing { get; }

        /// <summary>
        /// Gets value by key
        /// </summary>
        /// <param name="key">Value key</param>
        string Get(string key);

        /// <summary>
        /// Gets all available languages
        /// </summary>
        IList<LanguageInfo> Languages { get; }

        /// <summary>
        /// Gets language by key
        /// </summary>
        /// <param name="key">Language key</param>
        /// <returns>LanguageInfo if language was found otherwise null</returns>
        LanguageInfo GetLanguageByKey(string key);
    }
}
