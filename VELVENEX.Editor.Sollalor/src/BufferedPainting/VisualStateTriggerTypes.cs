namespace BufferedPainting
{
    /// <summary>
    /// What a <see cref="VisualStateTrigger{TState}"/> reacts to.
    /// </summary>
    public enum VisualStateTriggerTypes
    {
        Focused,
        Hot,
        Pushed
    }
}
