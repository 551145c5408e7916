/*
 * Target selection kinds: NOT_SELECTED is -1, while ink, paper, overprints and three gray balances
 * take 0 through 6.
 */
namespace TarTolEditor.UI
{
    public enum ESelectionType
    {
        GRAY_BALANCE_1 = 4,
        GRAY_BALANCE_2 = 5,
        GRAY_BALANCE_3 = 6,
        INK = 0,
        NOT_SELECTED = -1,
        PAPER = 1,
        THREE_COLOR_OVERPRINT = 3,
        TWO_COLOR_OVERPRINT = 2
    }
}
