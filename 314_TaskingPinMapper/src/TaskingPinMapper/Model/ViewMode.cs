/*
 * Declares the wizard steps, whose integer values also serve as tab indexes, and the pin wiring
 * choices.
 */
namespace TaskingPinMapper.Model
{
    public enum ViewMode
    {
        SelectPinConfig,
        SelectComponent,
        ConfigureSheet,
        Place,
        Finish
    }

    public enum WireTypes
    {
        Ignore,
        NoErc,
        IndividualPort,
        GroupPort,
        Harness,
        PowerPort
    }
}
