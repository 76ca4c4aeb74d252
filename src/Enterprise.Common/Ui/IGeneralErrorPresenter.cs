/*
 * Receives an exception to report; the implementation decides how to show it.
 */
using System;

namespace Enterprise.Common.Ui {
  public interface IGeneralErrorPresenter {
    void PresentError( Exception exception );
  }
}
