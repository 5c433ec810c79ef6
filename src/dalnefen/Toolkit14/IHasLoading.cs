/*
 * Contract exposing an IIndicator through the read-only GetIndicator property.
 */
namespace dalnefen.Toolkit14
{
    public interface IHasLoading
    {
        IIndicator GetIndicator { get; }
    }
}
