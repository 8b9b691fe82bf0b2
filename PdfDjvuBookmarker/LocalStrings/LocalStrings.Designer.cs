namespace PdfDjvuBookmarker.LocalStrings {
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и перезапустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LocalStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalStrings() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PdfDjvuBookmarker.LocalStrings.LocalStrings", typeof(LocalStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string CannotFindDjvuDestination {
            get {
                return ResourceManager.GetString("CannotFindDjvuDestination", resourceCulture);
            }
        }
        
        internal static string DeleteHyphen {
            get {
                return ResourceManager.GetString("DeleteHyphen", resourceCulture);
            }
        }
        
        internal static string DeleteItem {
            get {
                return ResourceManager.GetString("DeleteItem", resourceCulture);
            }
        }
        
        internal static string DestinationDjvuNamedPage {
            get {
                return ResourceManager.GetString("DestinationDjvuNamedPage", resourceCulture);
            }
        }
        
        internal static string DestinationHyperlink {
            get {
                return ResourceManager.GetString("DestinationHyperlink", resourceCulture);
            }
        }
        
        internal static string DestinationLocation_File {
            get {
                return ResourceManager.GetString("DestinationLocation_File", resourceCulture);
            }
        }
        
        internal static string DestinationLocation_Location {
            get {
                return ResourceManager.GetString("DestinationLocation_Location", resourceCulture);
            }
        }
        
        internal static string DestinationLocation_PageNumber {
            get {
                return ResourceManager.GetString("DestinationLocation_PageNumber", resourceCulture);
            }
        }
        
        internal static string DestinationPdfOpenFile {
            get {
                return ResourceManager.GetString("DestinationPdfOpenFile", resourceCulture);
            }
        }
        
        internal static string DestinationUndefined {
            get {
                return ResourceManager.GetString("DestinationUndefined", resourceCulture);
            }
        }
        
        internal static string DjvuEntriesInPdfOutline {
            get {
                return ResourceManager.GetString("DjvuEntriesInPdfOutline", resourceCulture);
            }
        }
        
        internal static string DoYouWantToSaveOverNodes {
            get {
                return ResourceManager.GetString("DoYouWantToSaveOverNodes", resourceCulture);
            }
        }
        
        internal static string ErrorsNotFound {
            get {
                return ResourceManager.GetString("ErrorsNotFound", resourceCulture);
            }
        }
        
        internal static string HasExternalDjvuDestinations {
            get {
                return ResourceManager.GetString("HasExternalDjvuDestinations", resourceCulture);
            }
        }
        
        internal static string HasExternalPdfDestinations {
            get {
                return ResourceManager.GetString("HasExternalPdfDestinations", resourceCulture);
            }
        }
        
        internal static string HasNonZeroLocations {
            get {
                return ResourceManager.GetString("HasNonZeroLocations", resourceCulture);
            }
        }
        
        internal static string HasNotOutline {
            get {
                return ResourceManager.GetString("HasNotOutline", resourceCulture);
            }
        }
        
        internal static string HtmlNodesWithoutPageNumbers {
            get {
                return ResourceManager.GetString("HtmlNodesWithoutPageNumbers", resourceCulture);
            }
        }
        
        internal static string Hyphen {
            get {
                return ResourceManager.GetString("Hyphen", resourceCulture);
            }
        }
        
        internal static string IsEncryptedBook {
            get {
                return ResourceManager.GetString("IsEncryptedBook", resourceCulture);
            }
        }
        
        internal static string IsLastVersion {
            get {
                return ResourceManager.GetString("IsLastVersion", resourceCulture);
            }
        }
        
        internal static string ItWasFirstError {
            get {
                return ResourceManager.GetString("ItWasFirstError", resourceCulture);
            }
        }
        
        internal static string ItWasLastError {
            get {
                return ResourceManager.GetString("ItWasLastError", resourceCulture);
            }
        }
        
        internal static string Line {
            get {
                return ResourceManager.GetString("Line", resourceCulture);
            }
        }
        
        internal static string Merging {
            get {
                return ResourceManager.GetString("Merging", resourceCulture);
            }
        }
        
        internal static string MonotoneError {
            get {
                return ResourceManager.GetString("MonotoneError", resourceCulture);
            }
        }
        
        internal static string NewTocElement {
            get {
                return ResourceManager.GetString("NewTocElement", resourceCulture);
            }
        }
        
        internal static string NexLineAlsoUnnumbered {
            get {
                return ResourceManager.GetString("NexLineAlsoUnnumbered", resourceCulture);
            }
        }
        
        internal static string NotFoundNamedPageInDjvuFile {
            get {
                return ResourceManager.GetString("NotFoundNamedPageInDjvuFile", resourceCulture);
            }
        }
        
        internal static string NotSupportedTags {
            get {
                return ResourceManager.GetString("NotSupportedTags", resourceCulture);
            }
        }
        
        internal static string NotYetImplemented {
            get {
                return ResourceManager.GetString("NotYetImplemented", resourceCulture);
            }
        }
        
        internal static string OnlyNumber {
            get {
                return ResourceManager.GetString("OnlyNumber", resourceCulture);
            }
        }
        
        internal static string PrevLineAlsoUnnumbered {
            get {
                return ResourceManager.GetString("PrevLineAlsoUnnumbered", resourceCulture);
            }
        }
        
        internal static string QuitHeader {
            get {
                return ResourceManager.GetString("QuitHeader", resourceCulture);
            }
        }
        
        internal static string QuitQuery {
            get {
                return ResourceManager.GetString("QuitQuery", resourceCulture);
            }
        }
        
        internal static string QuitSaveQuery {
            get {
                return ResourceManager.GetString("QuitSaveQuery", resourceCulture);
            }
        }
        
        internal static string QuitSaveQueryEnd {
            get {
                return ResourceManager.GetString("QuitSaveQueryEnd", resourceCulture);
            }
        }
        
        internal static string ReadOnlySaveImpossible {
            get {
                return ResourceManager.GetString("ReadOnlySaveImpossible", resourceCulture);
            }
        }
        
        internal static string ReallyDelete {
            get {
                return ResourceManager.GetString("ReallyDelete", resourceCulture);
            }
        }
        
        internal static string ReallyWantToReplaceAllNamedDestinationsWithPageNumbers {
            get {
                return ResourceManager.GetString("ReallyWantToReplaceAllNamedDestinationsWithPageNumbers", resourceCulture);
            }
        }
        
        internal static string RecheckToEnable {
            get {
                return ResourceManager.GetString("RecheckToEnable", resourceCulture);
            }
        }
        
        internal static string SelectedStringIsAlreadyNumberEnded {
            get {
                return ResourceManager.GetString("SelectedStringIsAlreadyNumberEnded", resourceCulture);
            }
        }
        
        internal static string SelectedStringIsNotSymbolEnded {
            get {
                return ResourceManager.GetString("SelectedStringIsNotSymbolEnded", resourceCulture);
            }
        }
        
        internal static string SelectToEnable {
            get {
                return ResourceManager.GetString("SelectToEnable", resourceCulture);
            }
        }
        
        internal static string TocTooChanged {
            get {
                return ResourceManager.GetString("TocTooChanged", resourceCulture);
            }
        }
        
        internal static string TooComplexToSaveAsTxt {
            get {
                return ResourceManager.GetString("TooComplexToSaveAsTxt", resourceCulture);
            }
        }
        
        internal static string UnnumberedError {
            get {
                return ResourceManager.GetString("UnnumberedError", resourceCulture);
            }
        }
        
        internal static string UseTabsForStructureFirstLine {
            get {
                return ResourceManager.GetString("UseTabsForStructureFirstLine", resourceCulture);
            }
        }
        
        internal static string UseTabsForStructureSecondLine {
            get {
                return ResourceManager.GetString("UseTabsForStructureSecondLine", resourceCulture);
            }
        }
        
        internal static string UseTabsHeader {
            get {
                return ResourceManager.GetString("UseTabsHeader", resourceCulture);
            }
        }
        
        internal static string YourVersionIsObsolete {
            get {
                return ResourceManager.GetString("YourVersionIsObsolete", resourceCulture);
            }
        }
    }
}
