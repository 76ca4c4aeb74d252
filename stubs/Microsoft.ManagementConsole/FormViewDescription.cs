// Stand-in for MMC 3.0's managed framework (Microsoft.ManagementConsole): written from what Enterprise.Ui.Mmc calls, not from Microsoft's code.
using System;
using System.Collections.Generic;

namespace Microsoft.ManagementConsole {
  public sealed class FormViewDescription {
    public FormViewDescription( Type controlType ) {
      ControlType = controlType;
    }

    public Type ControlType { get; private set; }

    public Type ViewType { get; set; }

    public string DisplayName { get; set; }
  }

  public sealed class ViewDescriptionCollection : List<FormViewDescription> {
    public int DefaultIndex { get; set; }
  }
}
