/*
 * Launches an object, named by a string, through the operating system shell.
 */
namespace Enterprise.Ui.Mmc {
  public interface IShellLauncher {
    void Launch( string objectToLaunch );
  }
}
