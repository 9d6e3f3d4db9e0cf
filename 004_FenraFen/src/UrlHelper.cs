/*
 * Joins two URL parts with one slash between them, so "a/" and "/b" give "a/b", and an empty part
 * returns the other unchanged.
 */
namespace FenraFen
{
    public static class UrlHelper
    {
        public static string UrlCombine(string url1, string url2)
        {
            if (url1.Length == 0)
                return url2;

            if (url2.Length == 0)
                return url1;

            url1 = url1.TrimEnd(new[] { '/' });
            url2 = url2.TrimStart(new[] { '/' });

            return string.Format("{0}/{1}", url1, url2);
        }
    }
}
