using System;

namespace Enterprise.Common {
  public static class Weak {
    /// <summary>
    /// Returns an action that calls <paramref name="action" /> while its target is alive, holding that target only weakly.
    /// </summary>
    public static Action Action( Action action ) {
      // A static method has no target to hold, so its delegate is returned unchanged.
      if ( action.Target == null ) {
        return action;
      }
      var target = new WeakReference( action.Target );
      var method = action.Method;
      // The delegate is rebuilt from the method on each call. Once the target is collected, calls
      // do nothing.
      return () => {
        var liveTarget = target.Target;
        if ( liveTarget != null ) {
          ( (Action)Delegate.CreateDelegate( typeof( Action ), liveTarget, method ) )();
        }
      };
    }
  }
}
