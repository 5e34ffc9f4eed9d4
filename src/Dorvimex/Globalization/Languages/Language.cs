namespace Dorvimex.Globalization.Languages
{
    /// <summary>
    /// Language configuration
    /// Use SetInstance to define your implementative instance of ILanguage
    /// </summary>
    public static class Language
    {
        /// <summary>
        /// Instance of ILanguage
        /// </summary>
        private static volatile ILanguage instance;

        /// <summary>
        /// Set implementative instance of ILanguage
        /// </summary>
        /// <param name="instance">instance of ILanguage</param>
        public static void SetInstance(ILanguage instance)
        {
            // Replaces any earlier instance; null is accepted and leaves Instance null until set
            // again. The field is volatile so other threads read the new reference.
            Language.instance = instance;
        }

        /// <summary>
        /// Property that gets all implementative instance of ILanguage
        /// </summary>
        public static ILanguage Instance
        {
            get
            {
                // Null until SetInstance is called, so callers must set an instance first.
                return instance;
            }
        }
    }
}
