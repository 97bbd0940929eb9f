using System;

namespace Client
{
    /// <summary>
    /// Word tests of the quick search on the start panel. Three names begin with a Cyrillic "Р"
    /// (U+0420), as their callers write them.
    /// </summary>
    public static class QuickSearchTools
    {
        /// <summary>
        /// Words that, after a document type, start the title of the document: "Положение о ...".
        /// </summary>
        public static string[] TitlePrepositions = { "о", "об", "обо", "по", "on", "of" };

        /// <summary>
        /// All prepositions that may follow a document type; the title ones are added by
        /// isPreposition.
        /// </summary>
        static string[] Prepositions = { "в", "во", "на", "с", "со", "к", "ко", "для", "от", "из", "за", "при", "до", "in", "for", "to", "from" };

        /// <summary>
        /// Document types that are also plain words, so only a title preposition after them makes
        /// them a type ("Положение о ..." but "положение дел").
        /// </summary>
        static string[] MixTypes = { "Положение", "Порядок", "Решение", "Определение", "Правила", "Указание" };

        /// <summary>
        /// Document types whose word is itself the title of the document, such as "Конституция" or
        /// "Гражданский кодекс"; they are searched in the title instead of as a type.
        /// </summary>
        static string[] TitleWords = { "Конституция", "Кодекс", "Устав", "Конвенция" };

        /// <summary>
        /// True when the text, without surrounding spaces, occurs in the name of a document type,
        /// a jurisdiction or a thematic section, or begins a jurisdiction synonym: that is, when
        /// the start panel has suggestions for it.
        /// </summary>
        public static bool EntriesIntoSpravName(string value)
        {
            value = value.Trim();
            foreach (DocTypesItem dt in Global.SpravDocTypes.Items)
            {
                if (dt.Name.IndexOf(value, StringComparison.OrdinalIgnoreCase) > -1)
                    return true;
            }
            foreach (PartsItem part in Global.SpravParts.Items)
            {
                if (part.Name.IndexOf(value, StringComparison.OrdinalIgnoreCase) > -1)
                    return true;
                foreach (string s in part.Synonym.Split(','))
                {
                    if (s.Trim().StartsWith(value, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
            }
            foreach (RazdelItem razdel in Global.SpravRazdel.Items)
            {
                if (razdel.Name.IndexOf(value, StringComparison.OrdinalIgnoreCase) > -1)
                    return true;
            }
            return false;
        }

        public static bool isWordInTitle(string value)
        {
            return isInList(TitleWords, value);
        }

        public static bool isMixType(string value)
        {
            return isInList(MixTypes, value);
        }

        public static bool isPreposition(string word)
        {
            return isInList(TitlePrepositions, word) || isInList(Prepositions, word);
        }

        public static bool isPrepositionInTitle(string word)
        {
            return isInList(TitlePrepositions, word);
        }

        /// <summary>
        /// Case-insensitive, without surrounding spaces.
        /// </summary>
        static bool isInList(string[] list, string word)
        {
            foreach (string s in list)
            {
                if (string.Compare(s, word.Trim(), StringComparison.CurrentCultureIgnoreCase) == 0)
                    return true;
            }
            return false;
        }
    }
}
