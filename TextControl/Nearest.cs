/*
 * Chooses which neighbouring page number EqualNearest copies, optionally reduced by one or two.
 */
namespace TextControl
{
    public enum Nearest
    {
        Prev,
        Next,
        NextMinusOne,
        NextMinusTwo
    }
}
