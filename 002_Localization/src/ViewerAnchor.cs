/*
 * Declares ViewerAnchor, a class with no members, in the Localization namespace.
 */
namespace Localization {
  public class ViewerAnchor {
  }
}
