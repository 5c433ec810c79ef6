namespace dalnefen.Toolkit14
{
    /// <summary>
    /// A busy indicator: Start shows it, Stop hides it.
    /// </summary>
    public interface IIndicator
    {
        void Start();
        void Stop();
    }
}
