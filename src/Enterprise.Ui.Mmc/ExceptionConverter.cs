using System;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc {
  public static class ExceptionConverter {
    /// <summary>
    /// For MMC actions like (contemplative or not) refreshing, serialization errors cause the whole MMC MDI child window to be closed.
    /// This method will convert a parameter exception into one whose <see cref="object.ToString" /> is serialization-safe.
    /// </summary>
    public static Exception ConvertToMmcSerializationSafeException( Exception exception ) {
      AdvancedGuard.CheckValuesNotNull( new { exception } );

      // Only the ToString text survives. The original type and inner exceptions are folded into
      // the message.
      return new Exception( exception.ToString() );
    }
  }
}
