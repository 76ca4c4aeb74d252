/*
 * Holds one process-wide callback, replaced on each set, which each MmcControlHost invokes after
 * initializing its result pane.
 */
using System;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc {
  public static class MmcResultPaneReadinessSignaller {
    private static Action _onMmcResultPaneReadyAction = Actions.DoNothing;

    public static void SetActionOnMmcResultPaneReady( Action action ) {
      _onMmcResultPaneReadyAction = action;
    }

    public static void SignalMmcResultPaneReady() {
      _onMmcResultPaneReadyAction();
    }
  }
}
