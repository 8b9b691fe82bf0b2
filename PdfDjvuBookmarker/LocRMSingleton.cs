using System;
using System.Resources;

namespace PdfDjvuBookmarker
{
    /// <summary>
    /// Keeps the resource manager of the localized program strings. Strings follow the current UI
    /// culture, so a language switch needs no new Init; before Init the strings come from the
    /// LocalStrings resources of this assembly.
    /// </summary>
    class LocRMSingleton
    {
        private static object syncRoot = new Object();
        private static volatile LocRMSingleton instance;
        private ResourceManager _rm;

        private LocRMSingleton()
        {
            _rm = LocalStrings.LocalStrings.ResourceManager;
        }

        public static LocRMSingleton Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new LocRMSingleton();
                    }
                }

                return instance;
            }
        }

        public void Init(ResourceManager rm)
        {
            _rm = rm;
        }

        public string GetString(string key)
        {
            return _rm.GetString(key);
        }
    }
}
