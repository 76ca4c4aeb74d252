/*
 * No-op methods taking zero, one or two arguments, for use as empty delegates.
 */
namespace Enterprise.Common {
  public static class Actions {
    public static void DoNothing() {
    }

    public static void DoNothing<T>( T argument ) {
    }

    public static void DoNothing<T1, T2>( T1 argument1, T2 argument2 ) {
    }
  }
}
