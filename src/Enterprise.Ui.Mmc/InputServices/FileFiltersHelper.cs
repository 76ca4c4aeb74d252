/*
 * Builds a file dialog filter with a pattern pair per extension, led by a combined pair when there
 * are several. For example, ("txt","log") gives "*.txt;*.log|*.txt;*.log|*.txt|*.txt|*.log|*.log".
 */
using System;
using Enterprise.Common.Collections;

namespace Enterprise.Ui.Mmc.InputServices {
  public static class FileFiltersHelper {
    public static string CreateFilterForExtensions( params string[] extensions ) {
      string filterForEachExtension = extensions.JoinToString( "|", ext => "*." + ext + "|*." + ext );
      if ( extensions.Length <= 1 ) {
        return filterForEachExtension;
      }
      return
        String.Format( "{0}|{0}|",
          extensions.JoinToString( ";", ext => "*." + ext ) ) + filterForEachExtension;
    }
  }
}
