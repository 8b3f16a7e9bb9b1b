/*
 * Provides word filtering for text. KeywordsFilterClass turns a CRLF-separated text asset into a
 * word list, and TextFilter passes that list to one shared KeywordSearch, which is used to test or
 * filter strings. KeywordSearchResult pairs an index with a keyword, and its Empty value marks no
 * match.
 */
using System;
using System.Linq;
using UnityEngine;

namespace DordeFen
{
    public class TextFilter
    {
        #region Filter

        /// <summary>
        /// WordArray is read once, when TextFilter's static fields are initialized, so
        /// KeywordsFilterClass.Init needs to run before TextFilter is first used.
        /// </summary>
        private static readonly KeywordSearch Ks = new KeywordSearch(KeywordsFilterClass.WordArray);

        public static bool FilterForBool(string word)
        {
            // The flag is set when at least one keyword is found, so the method returns true only
            // for text with no hits.
            bool keyword = Ks.FindAllKeywords(word).Count > 0;
            return !keyword;
        }

        public static string FilterForStr(string word)
        {
            string des = Ks.FilterKeywords(word);
            return des;
        }
        #endregion
    }
    public class KeywordsFilterClass
    {
        private static IOrderedEnumerable<string> _wordArray;
        public static IOrderedEnumerable<string> WordArray
        {
            get { return _wordArray; }
        }

        public static void Init(TextAsset text)
        {
            if (text == null)
                return;
            // Longest words come first, so "ab" precedes "a". A null asset leaves the previous
            // list as it was.
            _wordArray = text.text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).OrderByDescending(p => p.Length);
        }
    }
    /// <summary>
    /// 结果值
    /// </summary>
    public struct KeywordSearchResult
    {
        /// <summary>
        /// 找到的最尾部的索引号
        /// </summary>
        private int index;
        /// <summary>
        /// 关键词
        /// </summary>
        private string keyword;

        public KeywordSearchResult(int index, string keyword)
        {
            this.index = index;
            this.keyword = keyword;
        }

        /// <summary>
        /// 暂时未查找到关键词时，返回的结果值
        /// （因为结构体不允许自定义无参构造函数，所以只能这样来定义）
        /// </summary>
        public static readonly KeywordSearchResult Empty = new KeywordSearchResult(-1, string.Empty);

        public int Index
        {
            get { return index; }
        }

        public string Keyword
        {
            get { return keyword; }
        }
    }
}
