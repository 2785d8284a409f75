// Stand-in for the SmartLocalization plug-in's language manager, which no registry serves: it keeps the loaded language's code.
using System;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager : MonoBehaviour
    {
        private static LanguageManager instance;

        /// <summary>
        /// Made on first use, on an object of its own.
        /// </summary>
        public static LanguageManager Instance
        {
            get { return instance ?? (instance = new GameObject("LanguageManager").AddComponent<LanguageManager>()); }
        }

        public string LoadedLanguage { get; private set; }

        /// <summary>
        /// Loads the language of that code; an empty code is refused.
        /// </summary>
        public void ChangeLanguage(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                throw new ArgumentException("No language code given.");
            }
            LoadedLanguage = code;
        }
    }
}
