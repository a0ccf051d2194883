/*
 * Layout kinds by page or channel; ENoType, listed first, is the default value.
 */
namespace BrareRo.UserControls
{
    public enum LayoutType
    {
        ENoType,
        EMainPage,
        EChannelDouble,
        EChannelTris,
        EChannelVariety,
        EChannelNomal,
        ERank,
        ESearch,
        EFocus
    }
}
