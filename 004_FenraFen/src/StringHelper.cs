/*
 * Extension helpers for case-insensitive matching, tokenising, parsing and trimming strings, plus
 * a fuzzy word search. The IgnoreCase* methods and Contains treat an empty subject or empty search
 * input as a match, so they pass everything through when no search text is given. Search scores
 * each candidate with LevenshteinDistance, which also counts an adjacent swap as one edit, and
 * keeps those above a threshold.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace FenraFen
{
    public static class StringHelper
    {
        /// <summary>
        /// Check if string contains search term - ignoring upper/lower case
        /// </summary>
        public static bool IgnoreCaseContains(this string s, string SearchTerm)
        {
            // Either input being empty returns true. Otherwise invariant-culture case folding is
            // used, so "Hello".IgnoreCaseContains("LL") is true.
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(SearchTerm))
            {
                return true;
            }

            return (s.IndexOf(SearchTerm, StringComparison.InvariantCultureIgnoreCase) > -1);
        }

        /// <summary>
        /// Check if string contains ANY of the given search terms - ignoring upper/lower case
        /// </summary>
        public static bool IgnoreCaseContainsAny(this string s, IEnumerable<string> SearchTerms)
        {
            // Count() walks SearchTerms here and Any walks it again below, so a lazily produced
            // sequence is enumerated twice. An empty-string term matches any subject, because
            // IndexOf returns 0 for it.
            if (string.IsNullOrEmpty(s) || SearchTerms.Count() == 0)
            {
                return true;
            }

            return SearchTerms.Any(st => s.IndexOf(st, StringComparison.InvariantCultureIgnoreCase) > -1);
        }

        /// <summary>
        /// Check if string contains ALL of the given search terms - ignoring upper/lower case
        /// </summary>
        public static bool IgnoreCaseContainsAll(this string s, IEnumerable<string> SearchTerms)
        {
            if (string.IsNullOrEmpty(s) || SearchTerms.Count() == 0)
            {
                return true;
            }

            // Every term must occur somewhere in s, in any order, and the matches may overlap.
            return SearchTerms.All(st => s.IndexOf(st, StringComparison.InvariantCultureIgnoreCase) > -1);
        }

        /// <summary>
        /// Check if string starts with search term - ignoring upper/lower case
        /// </summary>
        public static bool IgnoreCaseStartsWith(this string s, string SearchTerm)
        {
            if (string.IsNullOrEmpty(s) || string.IsNullOrEmpty(SearchTerm))
            {
                return true;
            }

            return s.StartsWith(SearchTerm, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Returns true if any in list are found in any part of base string
        /// </summary>
        public static bool Contains(this string s, List<string> SearchTerms)
        {
            // Gives the same result as IgnoreCaseContainsAny, but checks the term count before the
            // subject. It is chosen as an extension only for a List argument, since string's own
            // Contains takes a single term.
            if (SearchTerms.Count < 1)
            {
                return true;
            }

            if (string.IsNullOrEmpty(s))
            {
                return true;
            }

            foreach (string e in SearchTerms)
            {
                if (s.IndexOf(e, StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    return true;
                }
            }

            return false;
        }

        public static List<string> SplitQuotes(this string _s)
        {
            List<string> list = new List<string>();
            // Each pass adds the space-separated words before the next quote, then the quoted text
            // verbatim as one entry, and continues after the closing quote, so a "b c" d gives a,
            // b c, d. An unmatched quote takes the rest of the string as one entry, so x "y z
            // gives x, y z, and "" adds an empty entry.
            while (_s.Length > 0)
            {
                int start = _s.IndexOf('"');
                // This is computed before the start check. When there is no quote, start is -1, so
                // this searches from 0, but the result is then not used.
                int end = _s.IndexOf('"', start + 1);
                if (start < 0)
                {
                    list.AddRange(_s.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    break;
                }
                if (end < 0)
                {
                    list.AddRange(_s.Substring(0, start).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                    list.Add(_s.Substring(start + 1, _s.Length - start - 1));
                    break;
                }
                list.AddRange(_s.Substring(0, start).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                list.Add(_s.Substring(start + 1, end - start - 1));
                _s = _s.Substring(end + 1, _s.Length - end - 1);
            }
            return list;
        }
        public static string ToTitleCase(this string s)
        {
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(s);
        }
        public static int ToInt(this string s, int FailureValue = -1)
        {
            int number;
            // A failed parse returns FailureValue. With the default -1, the input "-1" and
            // unparsable input give the same result.
            if (!int.TryParse(s, out number))
                number = FailureValue;

            return number;
        }
        public static string SpaceInfrontOfCaps(this string s)
        {
            // The first character is kept as it is, and a space goes before every later A-Z
            // letter, so "HTMLPage" becomes "H T M L Page". An empty string throws on s[0].
            string newstring = s[0].ToString();
            for (int i = 1; i < s.Length; i++)
            {
                if (Regex.IsMatch(s[i].ToString(), "^[A-Z]+$"))
                {
                    newstring += " ";
                }
                newstring += s[i].ToString();
            }

            return newstring;
        }
        public static string TrimStart(this string s, int CharactersToRemove)
        {
            // "hello".TrimStart(2) gives "llo". A count below 0 or above the length makes
            // Substring throw ArgumentOutOfRangeException.
            return s.Substring(CharactersToRemove, s.Length - CharactersToRemove);
        }
        public static string TrimEnd(this string s, int CharactersToRemove)
        {
            // "hello".TrimEnd(2) gives "hel". The same range rule applies.
            return s.Substring(0, s.Length - CharactersToRemove);
        }
        public static string RemoveInvalidFileChars(this string s)
        {
            // Spaces are removed as well as the platform's invalid file-name characters, so "my
            // file?.txt" becomes "myfile.txt" where ? is in that set.
            s = s.Replace(" ", string.Empty);
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                s = s.Replace(c.ToString(), "");
            }

            return s;
        }
        /// <summary>
        /// Iterator: nothing runs and nothing throws until it is enumerated. Matches do not
        /// overlap, so "aaaa" searched for "aa" yields 0 and 2.
        /// </summary>
        public static IEnumerable<int> IndexesOf(this string StringToSearch, string SearchTerm, StringComparison ComparisonType)
        {
            int lastIndex = 0;

            while (true)
            {
                int index = StringToSearch.IndexOf(SearchTerm, lastIndex, ComparisonType);

                if (index == -1)
                    yield break;

                yield return index;

                // Advancing by at least one stops an empty SearchTerm from looping forever; it
                // then yields every position from 0 to Length. The check below ends the loop
                // before IndexOf would get a start index past the end.
                lastIndex = index + Math.Max(SearchTerm.Length, 1);

                if (lastIndex > StringToSearch.Length)
                    yield break;
            }
        }
        public static bool IsInt(this string s)
        {
            int value;
            // IsInt and IsDouble parse with the current culture's number format and discard the
            // value. Null or empty input gives false.
            return int.TryParse(s, out value);
        }
        public static bool IsDouble(this string s)
        {
            double value;
            return double.TryParse(s, out value);
        }

        /// <summary>
        /// Fills a table in which d[i, j] is the edit count between the first i characters of src
        /// and the first j of dest. Besides insert, delete and substitute, it counts swapping two
        /// adjacent characters as one edit, so "ab" to "ba" is 1, not 2. Characters are compared
        /// case-sensitively, and the table holds (src.Length+1)*(dest.Length+1) ints.
        /// </summary>
        public static int LevenshteinDistance(string src, string dest)
        {
            int[,] d = new int[src.Length + 1, dest.Length + 1];
            int i, j, cost;
            char[] str1 = src.ToCharArray();
            char[] str2 = dest.ToCharArray();

            // Row and column 0 record that turning a prefix into the empty string costs its
            // length.
            for (i = 0; i <= str1.Length; i++)
            {
                d[i, 0] = i;
            }
            for (j = 0; j <= str2.Length; j++)
            {
                d[0, j] = j;
            }
            for (i = 1; i <= str1.Length; i++)
            {
                for (j = 1; j <= str2.Length; j++)
                {

                    if (str1[i - 1] == str2[j - 1])
                        cost = 0;
                    else
                        cost = 1;

                    d[i, j] =
                        Math.Min(
                            d[i - 1, j] + 1,              // Deletion
                            Math.Min(
                                d[i, j - 1] + 1,          // Insertion
                                d[i - 1, j - 1] + cost)); // Substitution

                    // Applies only when the last two characters of each prefix are each other's
                    // swap, building on the count from two characters back.
                    if (i > 1 && j > 1 && str1[i - 1] == str2[j - 2] && str1[i - 2] == str2[j - 1])
                    {
                        d[i, j] = Math.Min(
                            d[i, j],
                            d[i - 2, j - 2] + cost);  // Transposition
                    }
                }
            }
            return d[str1.Length, str2.Length];
        }

        /// <summary>
        /// Returns list of words whose similarity score exceeds the given fuzzyness
        /// </summary>
        public static List<string> Search(string word, List<string> wordList, double fuzzyness)
        {
            // Both strings are upper-cased, so case is ignored. The score is 1 minus the distance
            // over the longer length: "hallo" against "HELLO" has distance 1 over 5, score 0.8,
            // which passes a fuzzyness of 0.75 but not 0.8 because the test is strict. Two empty
            // strings give 0/0, which is NaN, so that pair never passes. Matches keep their
            // wordList order and original casing.
            var similarWords = from s in wordList
                               let d = StringHelper.LevenshteinDistance(word.ToUpper(), s.ToUpper())
                               let maxLength = Math.Max(s.Length, word.Length)
                               let score = 1.0 - (double)d / maxLength
                               where score > fuzzyness
                               select s;

            return similarWords.ToList();
        }
    }
}
