using System;
using System.Linq;

namespace Enterprise.Common {
  public static class AdvancedGuard {
    /// <summary>
    /// Throws <see cref="ArgumentNullException" /> naming the first property of <paramref name="values" /> that is null.
    /// </summary>
    public static void CheckValuesNotNull( object values ) {
      // Suits anonymous objects such as new { a, b }. A null values throws NullReferenceException,
      // and reflection order decides which null is named.
      var nullProperty = values.GetType().GetProperties().FirstOrDefault( property => property.GetValue( values ) == null );
      if ( nullProperty != null ) {
        throw new ArgumentNullException( nullProperty.Name );
      }
    }
  }
}
