/*
 * Decorator that treats a help topic id as a resource key. It looks up the full topic path through
 * the resource provider and passes that path to the wrapped help presenter.
 */
using Enterprise.Common.Localizing;

namespace Enterprise.Ui.Mmc.HelpPresenting {
  public sealed class HelpPresenter : IHelpPresenter {
    public HelpPresenter( IHelpPresenter helpPresenter, IResourceProvider resourceProvider ) {
      _helpPresenter = helpPresenter;
      _resourceProvider = resourceProvider;
    }

    public void ShowHelpTopic( string helpTopicId ) {
      _helpPresenter.ShowHelpTopic( GetHelpTopicFullPath( helpTopicId ) );
    }

    private string GetHelpTopicFullPath( string helpTopicId ) {
      return _resourceProvider.GetString( helpTopicId );
    }

    private readonly IHelpPresenter _helpPresenter;
    private readonly IResourceProvider _resourceProvider;
  }
}
