/*
 * Chooses which answer set ShowMemoryDialog offers; TextEditor uses both modes.
 */
namespace TextControl
{
    public enum MemoryBoxModes
    {
        YesToAll,
        YesToAllNoToAll
    }
}
