/*
 * Shows a help topic given as a string identifier or path.
 */
namespace Enterprise.Ui.Mmc.HelpPresenting {
  public interface IHelpPresenter {
    void ShowHelpTopic( string helpTopic );
  }
}
