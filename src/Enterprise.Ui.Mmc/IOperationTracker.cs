namespace Enterprise.Ui.Mmc {
  /// <summary>
  /// Keeps track of an operation's progress and cancellation.
  /// </summary>
  public interface IOperationTracker {
    /// <summary>
    /// Sets the total work to process.
    /// </summary>
    /// <value>The total work to process.</value>
    int TotalWork { set; }

    /// <summary>
    /// Gets or sets the work processed so far.
    /// </summary>
    /// <value>
    /// The work processed so far.
    /// </value>
    int WorkProcessed { get; set; }

    /// <summary>
    /// Gets or sets the current stage caption.
    /// </summary>
    string CurrentStageCaption { get; set; }

    /// <summary>
    /// Gets a value indicating whether the operation should be cancelled.
    /// </summary>
    /// <value><c>true</c> if the operation should be cancelled otherwise, <c>false</c>.</value>
    bool ShouldStop { get; }
  }
}
