/*
 * Diffs a local and a remote token set. The three top-level fields are compared for plain
 * equality, then platform entries are matched by PlatformName in two passes. The first pass walks
 * local entries and records Deleted or a DiffTokenData for each. The second appends remote-only
 * entries as New. Combined is the local object itself, so it gains those remote-only entries.
 */
using System.Collections.Generic;

namespace IDCheckerInternalDordevel {
  public class DiffTokenInformation {
    public TokenInformation Combined;
    public ChangeType IsCompleted;
    public ChangeType ApplicationName;
    public ChangeType AmplitudeID;
    public List<ChangeType> Data      = new List<ChangeType>();
    public List<DiffTokenData> DiffData = new List<DiffTokenData>();

    public DiffTokenInformation(TokenInformation local, TokenInformation remote) {
      Combined = local;
      // With no remote, the three ChangeType fields keep their default value and both lists stay
      // empty.
      if (remote == null) {
        return;
      }

      AmplitudeID     = local.AmplitudeID     == remote.AmplitudeID     ? ChangeType.Unchanged : ChangeType.Changed;
      ApplicationName = local.ApplicationName == remote.ApplicationName ? ChangeType.Unchanged : ChangeType.Changed;
      IsCompleted     = local.IsCompleted     == remote.IsCompleted     ? ChangeType.Unchanged : ChangeType.Changed;


      foreach (var L in local.Data) {
        var R = remote.Data.Find(tokenData => tokenData.PlatformName == L.PlatformName);
        if (R == null) {
          // Deleted entries get no DiffTokenData, so Data and DiffData can differ in length and
          // index.
          Data.Add(ChangeType.Deleted);
          continue;
        }

        var diff = new DiffTokenData(L, R);
        DiffData.Add(diff);
        Data.Add(diff.Changed);
      }

      foreach (var R in remote.Data) {
        var L = local.Data.Find(tokenData => tokenData.PlatformName == R.PlatformName);
        if (L != null) {
          continue;
        }

        Data.Add(ChangeType.New);
        var diff = new DiffTokenData(L, R);
        DiffData.Add(diff);
        // Because Combined refers to local, this appends to local.Data directly.
        Combined.Data.Add(R);
      }
    }
  }
}
