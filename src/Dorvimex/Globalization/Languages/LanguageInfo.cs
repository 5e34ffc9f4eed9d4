namespace Dorvimex.Globalization.Languages
{
    /// <summary>
    /// Language information
    /// </summary>
    public class LanguageInfo
    {
        /// <summary>
        /// Language name
        /// </summary>
        private string name;

        /// <summary>
        /// Colunm index
        /// </summary>
        public int ColumnIndex;

        /// <summary>
        /// Language key
        /// </summary>
        private string key;

        /// <summary>
        /// Language code
        /// </summary>
        private string code;

        /// <summary>
        /// Property that gets/sets Language name
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // No check is made here, so null or empty names are stored as given.
                name = value;
            }
        }

        /// <summary>
        /// Property that gets/sets Language key
        /// </summary>
        public string Key { get => key; set => key = value; }

        /// <summary>
        /// Property that gets/sets Language code
        /// </summary>
        public string Code { get => code; set => code = value; }
    }
}
