/*
 * Declares four internal bracket-handling options with implicit sequential values.
 */
namespace TextControl
{
    internal enum Brackets
    {
        NoBrackets,
        BracketsOnly,
        Brackets_c_num,
        Brackets_num_c
    }
}
