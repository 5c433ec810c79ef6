/*
 * String constants whose values equal their own names through nameof.
 */
namespace dalnefen.Toolkit14
{
    public static class ContantStrings
    {
        public const string CustomGroup = nameof(CustomGroup);

        public const string SlideFrameTransition = nameof(SlideFrameTransition);
    }
}
