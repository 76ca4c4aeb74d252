using System;
using System.Threading;

namespace Enterprise.Common {
  public static class ExceptionHandling {
    /// <summary>
    /// Returns the result of <paramref name="action" />, or of <paramref name="handle" /> when it throws a non-critical exception.
    /// </summary>
    public static T CriticalExceptionSafeHandle<T>( Func<T> action, Func<Exception, T> handle ) {
      try {
        return action();
      }
      catch ( Exception exception ) when ( !IsCritical( exception ) ) {
        return handle( exception );
      }
    }

    /// <summary>
    /// These four are never passed to handle, because continuing after them is not sound.
    /// </summary>
    private static bool IsCritical( Exception exception ) {
      return exception is OutOfMemoryException || exception is StackOverflowException || exception is ThreadAbortException || exception is AccessViolationException;
    }
  }
}
