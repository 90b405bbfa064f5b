namespace RenmeTo.Helpers
{
    /// <summary>
    /// The key shown at the bottom right of the keyboard for a CustomEntry, e.g. ReturnKeyType="Next".
    /// </summary>
    public enum KeyboardReturnType
    {
        Default,
        Next,
        Done
    }
}
