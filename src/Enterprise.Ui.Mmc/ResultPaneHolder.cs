using System.Windows.Forms;

namespace Enterprise.Ui.Mmc {
  /// <summary>
  /// The control of a scope node's view, which holds the result pane's control; shown empty when that control could not be made.
  /// </summary>
  public class ResultPaneHolder :
    UserControl {
  }
}
