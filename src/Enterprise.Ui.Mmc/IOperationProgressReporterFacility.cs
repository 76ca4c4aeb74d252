namespace Enterprise.Ui.Mmc {
  /// <summary>
  /// Creation and execution are separate steps, so a reporter can be set up before
  /// RunProgressReporter starts it.
  /// </summary>
  public interface IOperationProgressReporterFacility {
    /// <summary>
    /// Creates, but does not execute, a progress reporter for the long running operation.
    /// </summary>
    /// <param name="operationTitle">Title of the operation.</param>
    /// <param name="cancellationMode">The cancellation mode.</param>
    IOperationProgressReporter CreateProgressReporter( string operationTitle, OperationCancellationMode cancellationMode );

    /// <summary>
    /// Executes the provided progress reporter.
    /// </summary>
    /// <param name="progressReporter">The progress reporter.</param>
    void RunProgressReporter( IOperationProgressReporter progressReporter );
  }
}
