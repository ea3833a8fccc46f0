namespace System
{
    public static class BoolExtensions
    {
        /// <summary>
        /// The negation, for reading conditions left to right: browser.IsLoading.Not().
        /// </summary>
        public static bool Not(this bool value)
        {
            return !value;
        }
    }
}
