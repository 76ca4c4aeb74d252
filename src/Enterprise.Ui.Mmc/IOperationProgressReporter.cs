using System;

namespace Enterprise.Ui.Mmc {
  /// <summary>
  /// Provides the ability to report progress via the <see cref="IOperationTracker"/> interface
  /// and indicate the completion of an operation using the <see cref="ReportCompletion"/> method.  
  /// </summary>
  public interface IOperationProgressReporter :
    IOperationTracker,
    IDisposable {
    /// <summary>
    /// Indicates that the operation has completed successfully.
    /// </summary>
    void ReportCompletion();
  }
}
