/*
 * Returns a reference unchanged, or throws when it is null: either an ArgumentNullException
 * carrying the given name, or an exception built by the supplied factory.
 */
using System;

namespace Enterprise.Common {
  public static class Guard {
    public static T GetNotNull<T>( T value, string name ) where T : class {
      return GetNotNull( value, () => new ArgumentNullException( name ) );
    }

    public static T GetNotNull<T>( T value, Func<Exception> createException ) where T : class {
      if ( value == null ) {
        throw createException();
      }
      return value;
    }
  }
}
