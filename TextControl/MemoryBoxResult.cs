/*
 * Answers from ShowMemoryDialog; TextEditor remembers the ToAll answers across calls.
 */
namespace TextControl
{
    public enum MemoryBoxResult
    {
        Yes,
        YesToAll,
        No,
        NoToAll
    }
}
