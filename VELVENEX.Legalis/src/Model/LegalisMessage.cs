namespace VELVENEX.Legalis
{
    /// <summary>
    /// The message handed to the SIP Legalis program in a JSON file: one value (the address to open).
    /// </summary>
    public class LegalisMessage<T>
    {
        public LegalisMessage(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }
}
