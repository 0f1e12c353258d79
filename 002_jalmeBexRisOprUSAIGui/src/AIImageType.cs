/*
 * Tags AI images with the distinct bit values 1, 2 and 4.
 */
namespace jalmeBex.Ris.Opr.US_AI.Gui
{

    public enum AIImageType
    {
        HasFalsePositive = 0x01,
        HasTruePositive = 0x02,
        IsInvalid = 0x04,
    }
}
