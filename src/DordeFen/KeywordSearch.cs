using System;
using System.Collections.Generic;
using System.Linq;

namespace DordeFen
{
    /// <summary>
    /// 关键词搜索: finds the listed keywords in a text by trying every keyword at every position
    /// (ordinal, case-sensitive).
    /// </summary>
    public class KeywordSearch
    {
        private readonly string[] keywords;

        /// <summary>
        /// The keywords are read once here; empty ones are left out.
        /// </summary>
        public KeywordSearch(IEnumerable<string> keywords)
        {
            this.keywords = keywords.Where(k => !string.IsNullOrEmpty(k)).ToArray();
        }

        /// <summary>
        /// Every occurrence of every keyword, overlapping ones included, ordered by where they end.
        /// Index is the position of a keyword's last character.
        /// </summary>
        public List<KeywordSearchResult> FindAllKeywords(string text)
        {
            List<KeywordSearchResult> results = new List<KeywordSearchResult>();
            for (int end = 0; end < text.Length; end++)
            {
                foreach (string keyword in keywords)
                {
                    int start = end - keyword.Length + 1;
                    if (start >= 0 && string.CompareOrdinal(text, start, keyword, 0, keyword.Length) == 0)
                        results.Add(new KeywordSearchResult(end, keyword));
                }
            }
            return results;
        }

        /// <summary>
        /// The text with each character of every keyword found replaced by '*'.
        /// </summary>
        public string FilterKeywords(string text)
        {
            char[] chars = text.ToCharArray();
            foreach (KeywordSearchResult result in FindAllKeywords(text))
            {
                for (int i = result.Index - result.Keyword.Length + 1; i <= result.Index; i++)
                    chars[i] = '*';
            }
            return new string(chars);
        }
    }
}
