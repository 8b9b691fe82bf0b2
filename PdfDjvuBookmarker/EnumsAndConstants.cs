/*
 * Declares the shared delegates and enums for import choice, navigation mode, color picker
 * display, save state and view status.
 */
using OfficePickers.ColorPicker;

/// <summary>
/// Declared outside any namespace, so they are visible everywhere without a using directive.
/// </summary>
public delegate void PageNumberChangedEventHandler();
public delegate void StructureChangedEventHandler();


namespace PdfDjvuBookmarker
{
    public enum ImportChoice
    {
        NoChoice,
        Clipboard,
        Html,
        Txt,
        Book,
        New
    }

    enum NavigateMode
    {
        None,
        View,
        Shift
    }

    public enum BookClass
    {
        Pdf,
        Djvu
    }
}

namespace OfficePickers.ColorPicker
{
    public enum ToolStripColorPickerDisplayType
    {
        NormalImage,
        NormalImageAndText,
        UnderLineAndImage,
        UnderLineAndText,
        UnderLineTextAndImage,
        UnderLineOnly,
        None,
        Text
    }
}

namespace PdfDjvuBookmarker
{
    enum States
    {
        NotLoaded,
        NotSaved,
        NotSavedAfterText,      // ссылки не обновлены
        Saved,
    }

    enum ViewStatus
    {
        None,
        Text,
        TextBook,
        Tree,
        TreeBook
    }
}
