namespace dalnefen.Toolkit14
{
    /// <summary>
    /// Key is the translation key; DisplayName is shown when the key has no translation.
    /// </summary>
    public interface ITranslatable
    {
        string Key { get; }
        string DisplayName { get; }
    }
}
