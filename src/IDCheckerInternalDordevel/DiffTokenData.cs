/*
 * Compares the five token strings of a local and a remote platform entry. It stores one change
 * kind per token in Tokens and keeps an overall flag in Changed.
 */
using System.Collections.Generic;
using Dordevel.IDChecker;

namespace IDCheckerInternalDordevel {
  public class DiffTokenData {
    private ChangeType _changed;

    private ChangeType _compare(string local, string remote) {
      if (local == remote) {
        return ChangeType.Unchanged;
      }
      else if (local == string.Empty && remote != string.Empty) {
        return ChangeType.New;
      }
      else if (local != string.Empty && remote == string.Empty) {
        return ChangeType.Deleted;
      }
      else {
        // Only this branch updates the overall flag, so tokens that are New or Deleted leave
        // Changed at Unchanged. For example, local "a" against remote "b" sets it.
        _changed = ChangeType.Changed;
        return ChangeType.Changed;
      }
    }
    public ChangeType Changed { get { return _changed; } }
    public Dictionary<TokenType, ChangeType> Tokens = new Dictionary<TokenType, ChangeType>();
    public DiffTokenData(TokenData local, TokenData remote) {
      _changed = ChangeType.Unchanged;
      for (int i = 1; i < 6; i++) {
        // A null local is read as all empty strings, so every non-empty remote token comes out
        // New. Remote must not be null.
        Tokens.Add((TokenType)i, _compare(local == null ? string.Empty : local.Tokens[(TokenType)i], remote.Tokens[(TokenType)i]));
      }
    }
  }
}
