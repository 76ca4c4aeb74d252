namespace Enterprise.Ui.Mmc {
  /// <summary>
  /// MmcScopeNode implements this by raising the global scope node selection event.
  /// </summary>
  public interface IScopeNode {
    /// <summary>
    /// Selects this scope node in every view that hosts it.
    /// </summary>
    void SelectByAllViews();
  }
}
