/*
 * Holds the UI language as one of three two-letter codes, a TipResources object, and the UI
 * culture name captured when the single lazily created instance is made. Setting LanguageCode
 * changes the current thread's culture and UI culture only when the requested language differs
 * from the present one. MakeTipUrl turns the code into a language folder and page suffix for a web
 * page address. Culture changes affect only the thread that sets the property.
 */
using System.Globalization;
using System.Threading;
using FenteNor.App.Localization;

namespace FenteNor.App.Localization
{
    public class LocalizationProvider
    {
        /// <summary>
        /// Stays null until the Instance getter first runs.
        /// </summary>
        public static LocalizationProvider instance;
        private string languageCode;
        private string defaultLanguageName;
        private string[] supportedLanguageCodes = {"EN", "DE", "FR"};
        private TipResources resources;

        protected LocalizationProvider()
        {
            resources = new TipResources();
            // The UI culture name at creation time; assigning an empty string to LanguageCode goes
            // back to it.
            defaultLanguageName = CultureInfo.CurrentUICulture.Name;
        }

        public static LocalizationProvider Instance
        {
            get
            {
                // Locking on the type makes creation happen once even when several threads read
                // Instance first at the same time.
                lock (typeof (LocalizationProvider))
                {
                    if (instance == null)
                    {
                        instance = new LocalizationProvider();
                    }
                }
                return instance;
            }
        }

        public string LanguageCode
        {
            get
            {
                // Derived lazily from the UI culture: "fr-CA" gives "FR" and "es-ES" gives "EN".
                if (languageCode == null)
                {
                    languageCode = ToLanguageCode(CultureInfo.CurrentUICulture.Name);
                }
                return languageCode;
            }
            set
            {
                // Assigning the code already stored does nothing, even if the thread culture has
                // changed since.
                if (languageCode != value)
                {
                    var languageName = CultureInfo.CurrentUICulture.Name;
                    var newLanguageName = languageName;
                    // A known code keeps the current culture when its language prefix already
                    // matches, so "EN" under "en-GB" stays "en-GB". Otherwise it switches to a
                    // fixed region. Unknown codes are handled like "EN".
                    switch (value)
                    {
                        case "EN":
                            if (!languageName.StartsWith("en"))
                            {
                                newLanguageName = "en-US";
                            }
                            break;
                        case "":
                            newLanguageName = defaultLanguageName;
                            break;
                        case "DE":
                            if (!languageName.StartsWith("de"))
                            {
                                newLanguageName = "de-DE";
                            }
                            break;
                        case "FR":
                            if (!languageName.StartsWith("fr"))
                            {
                                newLanguageName = "fr-FR";
                            }
                            break;
                        default:
                            if (!languageName.StartsWith("en"))
                            {
                                newLanguageName = "en-US";
                            }
                            break;
                    }

                    if (newLanguageName != languageName)
                    {
                        Thread.CurrentThread.CurrentCulture = new CultureInfo(newLanguageName);
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo(newLanguageName);
                    }

                    // The stored code comes from the resulting culture name, not from value. So
                    // "XX" stores "EN", and an empty string stores the code of the captured
                    // default culture rather than an empty string.
                    languageCode = ToLanguageCode(newLanguageName);
                }
            }
        }

        public string[] SupportedLanguageCodes
        {
            get { return supportedLanguageCodes; }
        }

        public TipResources Resources
        {
            get { return resources; }
        }

        /// <summary>
        /// LanguageCode is always "EN", "DE" or "FR", so languagePart is never left empty. For
        /// example, "products" with "DE" gives the folder "german" and the file "productsde.html".
        /// </summary>
        public static string MakeTipUrl(string pageName)
        {
            var languagePart = "";
            switch (Instance.LanguageCode)
            {
                case "EN":
                    languagePart = "english";
                    break;
                case "DE":
                    languagePart = "german";
                    break;
                case "FR":
                    languagePart = "french";
                    break;
            }

            return "http://www.product-site.example/" + languagePart + "/" + pageName + Instance.LanguageCode.ToLower() +
                   ".html";
        }

        /// <summary>
        /// The prefix checks are case-sensitive against lowercase culture names. Every name that
        /// starts with neither "de" nor "fr" maps to "EN".
        /// </summary>
        private string ToLanguageCode(string languageName)
        {
            string languageCode = null;
            if (languageName.StartsWith("de"))
            {
                languageCode = "DE";
            }
            else if (languageName.StartsWith("fr"))
            {
                languageCode = "FR";
            }
            else
            {
                languageCode = "EN";
            }
            return languageCode;
        }
    }
}
