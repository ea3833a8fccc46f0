namespace VELVENEX.Legalis
{
    /// <summary>
    /// The message handed to the SIP Legalis program in a JSON file: one value (the address to open).
    /// The name is the one its callers use.
    /// </summary>
    public class k<T>
    {
        public k(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}
