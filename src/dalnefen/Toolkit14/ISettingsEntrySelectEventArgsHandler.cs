/*
 * Contract for receiving SettingsEntrySelectEventArgs through one handler method.
 */
namespace dalnefen.Toolkit14
{
    public interface ISettingsEntrySelectEventArgsHandler
    {
        void HandleSettingsEntrySelectEvent(SettingsEntrySelectEventArgs args);
    }
}
