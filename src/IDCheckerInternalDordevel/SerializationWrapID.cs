namespace IDCheckerInternalDordevel {
  /// <summary>
  /// The registry's document id ("_id": { "$oid": ... }) as the stored copy keeps it.
  /// </summary>
  [System.Serializable]
  public class SerializationWrapID {
    public string oid;
  }
}
