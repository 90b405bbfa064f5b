/*
 * Searches a tree level by level: it tests every item in the current level, then flattens all
 * their children into the next level and repeats.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RenmeTo.Helpers
{
    public static class LinqExtensions
    {
        public static T FirstOrDefaultFromMany<T>
        (
            this IEnumerable<T> source,
            Func<T, IEnumerable<T>> childrenSelector,
            Predicate<T> condition
        )
        {
            // A null or empty level ends the recursion, so the search returns default once no
            // level holds a match.
            if (source == null || !source.Any())
                return default(T);

            var result = source.FirstOrDefault(t => condition(t));

            // A match equal to default(T), such as null, counts as no match, and the search moves
            // down a level.
            if (!Equals(result, default(T)))
                return result;

            return source.SelectMany(childrenSelector)
                         .FirstOrDefaultFromMany(childrenSelector, condition);
        }
    }
}
