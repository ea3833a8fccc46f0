namespace CommonShared.Extensions
{
    public static class IntExtensions
    {
        /// <summary>
        /// The value for decimal editors (spin editors of the formatting controls).
        /// </summary>
        public static decimal ToDecimal(this int value)
        {
            return value;
        }
    }
}
