/*
 * Single or multiple selection; SelectionDataAdapter maps Multi to true.
 */
namespace Enterprise.Ui.Mmc {
  public enum SelectionMode {
    Single,
    Multi
  }
}
