namespace FolderColorPicker.Common
{
    public static class TokenSeed
    {
        /// <summary>
        /// The same install key always gives the same seed; a null key gives the seed of an empty
        /// one.
        /// </summary>
        public static string Derive(string installKey)
        {
            return TokenHasher.Hash(AppInfo.ProductName + "|" + installKey);
        }
    }
}
