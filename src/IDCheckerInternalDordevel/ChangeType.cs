/*
 * Four change kinds; Unchanged is 0, so an unset value reads as Unchanged.
 */
namespace IDCheckerInternalDordevel {
  public enum ChangeType {
    Unchanged, New, Deleted, Changed
  }
}
