namespace dalnefen.Toolkit14
{
    /// <summary>
    /// A view that shows the state given to it as a JSON string.
    /// </summary>
    public interface IStatusUpdatable
    {
        void Apply(string json);
    }
}
