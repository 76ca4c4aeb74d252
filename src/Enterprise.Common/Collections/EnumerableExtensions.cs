/*
 * Joins the items into one string, turning each item into text with toText and putting separator
 * between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Enterprise.Common.Collections {
  public static class EnumerableExtensions {
    public static string JoinToString<T>( this IEnumerable<T> items, string separator, Func<T, string> toText ) {
      return String.Join( separator, items.Select( toText ) );
    }
  }
}
