/*
 * Contract exposing a nullable SetttingsGroup, a settable group callback and an ItemSelected
 * event.
 */
using System;

namespace dalnefen.Toolkit14
{
    public interface IHasSetttingsGroup
    {
        SetttingsGroup? Group { get; }
        Action<SetttingsGroup>? GroupCallback { get; set; }

        event EventHandler<SettingsEntrySelectEventArgs>? ItemSelected;
    }
}
