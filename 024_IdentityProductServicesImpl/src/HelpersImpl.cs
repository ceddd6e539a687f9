namespace Identity.Product.Services.Impl
{
    internal static class HelpersImpl
    {
        /// <summary>
        /// A key for the log: all but its last four characters masked.
        /// </summary>
        public static string MaskedKey(string key)
        {
            if (string.IsNullOrEmpty(key) || key.Length <= 4)
            {
                return key;
            }
            return new string('*', key.Length - 4) + key.Substring(key.Length - 4);
        }
    }
}
