/*
 * Runs an action inside whatever guard the implementation provides.
 */
using System;

namespace Enterprise.Common.Threading {
  public interface IGuard {
    void ExecuteGuarded( Action action );
  }
}
