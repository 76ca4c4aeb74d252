/*
 * Services a scope node offers its views: a console shutdown lock and a refresh event.
 */
using System;
using Enterprise.Common.Threading;

namespace Enterprise.Ui.Mmc {
  internal interface IScopeNodeServices {
    IGuard ConsoleShutdownLock { get; }

    event Action Refreshing;
  }
}
