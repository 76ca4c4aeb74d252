// Stand-in for MMC 3.0's managed framework (Microsoft.ManagementConsole): written from what Enterprise.Ui.Mmc calls, not from Microsoft's code.
// The host's part of MMC is kept to one main window that shows the view of the selected scope node.
using System;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole.Advanced {
  public sealed class Console {
    public Console() {
      Window = new Form { Text = "Console", Width = 640, Height = 480, KeyPreview = true };
      Window.KeyDown += ( sender, e ) => {
        if ( e.KeyCode == Keys.F5 ) {
          RefreshView();
        }
      };
      Window.FormClosed += ( sender, e ) => CloseView();
    }

    public Form Window { get; private set; }

    public FormView View { get; private set; }

    public DialogResult ShowDialog( Form form ) {
      return form.ShowDialog( Window );
    }

    public DialogResult ShowDialog( CommonDialog commonDialog ) {
      return commonDialog.ShowDialog( Window );
    }

    #region the host's part

    public void SelectScopeNode( ScopeNode scopeNode ) {
      CloseView();
      var viewDescription = scopeNode.ViewDescriptions[ scopeNode.ViewDescriptions.DefaultIndex ];
      View = (FormView)Activator.CreateInstance( viewDescription.ViewType );
      var control = (Control)Activator.CreateInstance( viewDescription.ControlType );
      Window.Controls.Add( control );
      View.Initialize( this, scopeNode, control );
    }

    public void RefreshScopeNode( ScopeNode scopeNode ) {
      scopeNode.Refresh();
    }

    public void RefreshView() {
      View.Refresh();
    }

    public byte[] Save() {
      return View.Save();
    }

    private void CloseView() {
      if ( View == null ) {
        return;
      }
      View.Shutdown();
      Window.Controls.Remove( View.Control );
      View = null;
    }

    #endregion
  }
}
