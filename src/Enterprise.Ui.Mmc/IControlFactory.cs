/*
 * Builds the WinForms control that an MMC control host displays.
 */
using System.Windows.Forms;

namespace Enterprise.Ui.Mmc {
  public interface IControlFactory {
    Control CreateControl( IMmcControlHost mmcControlHost );
  }
}
