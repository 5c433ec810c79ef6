namespace dalnefen.Toolkit14
{
    /// <summary>
    /// Where a bar sits. The values are strings, as a bar position is set and compared as text.
    /// </summary>
    public static class Placement
    {
        public const string Bottom = nameof(Bottom);
        public const string Top = nameof(Top);
        public const string Left = nameof(Left);
        public const string Right = nameof(Right);
    }
}
