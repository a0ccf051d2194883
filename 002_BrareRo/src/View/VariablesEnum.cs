/*
 * Gesture and continuous-play enums, each with a none member first as default.
 */
namespace BrareRo.View
{
    internal enum GesturesDirection
    {
        ENoDirection,
        EPortrait,
        ELandscape
    }

    internal enum ContinuousPlay_Type
    {
        ENoType,
        ESingle,
        EMulty,
        ETvDramas
    }
}
