/*
 * Returns the text for a resource name; the implementation decides how.
 */
namespace Enterprise.Common.Localizing {
  public interface IResourceProvider {
    string GetString( string name );
  }
}
