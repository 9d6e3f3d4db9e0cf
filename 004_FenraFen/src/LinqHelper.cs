/*
 * Paging helpers that apply Skip and Take to an already ordered query only when the count is
 * positive, so a zero or negative argument leaves the query unchanged.
 */
using System;
using System.Data.Objects;
using System.Linq;

namespace FenraFen
{
    public class LinqHelper
    {
        public static IOrderedQueryable<T> Skip<T>(IOrderedQueryable<T> Query, Int32 Skip = 0)
        {
            if (Skip > 0)
                Query = (IOrderedQueryable<T>)Query.Skip(Skip);

            return Query;
        }

        public static IOrderedQueryable<T> Take<T>(IOrderedQueryable<T> Query, Int32 Take = 0)
        {
            if (Take > 0)
                Query = (IOrderedQueryable<T>)Query.Take(Take);

            return Query;
        }

        /// <summary>
        /// Skip is applied before Take, so Take counts rows after the skipped ones: Take 10 with
        /// Skip 20 returns rows 21 to 30.
        /// </summary>
        public static IOrderedQueryable<T> SkipTake<T>(IOrderedQueryable<T> Query, Int32 Take = 0, Int32 Skip = 0)
        {
            if (Skip > 0)
                Query = (IOrderedQueryable<T>)Query.Skip(Skip);

            if (Take > 0)
                Query = (IOrderedQueryable<T>)Query.Take(Take);

            return Query;
        }
    }
}
