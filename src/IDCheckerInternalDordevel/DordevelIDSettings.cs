/*
 * Keeps editor settings, currently a logging flag, in a ScriptableObject singleton. Instance loads
 * the asset lazily from Resources. If no asset is found, it creates an in-memory instance instead.
 * ResetInstance clears the cached object so the next access loads again. Setting Logging calls
 * DirtyEditor only when the value actually changes.
 */
using UnityEngine;

namespace IDCheckerInternalDordevel {
  public class DordevelIDSettings : ScriptableObject {
    private const string DordevelSettingsAssetName      = "DordevelIDSettings";
    private const string DordevelSettingsPath           = "Dordevel/";
    private const string DordevelSettingsAssetExtension = ".asset";
    private static DordevelIDSettings instance;

    [SerializeField]
    private bool logging = true;

    public static void SettingsChanged() {
      DirtyEditor();
    }

    public static bool Logging {
      get {
        return Instance.logging;
      }
      set {
        if (Instance.logging != value) {
          Instance.logging = value;
          DirtyEditor();
        }
      }
    }
    public static void ResetInstance() {
      instance = null;
    }
    public static void CreateNewInstance() {
      instance = ScriptableObject.CreateInstance<DordevelIDSettings>();
    }
    private static DordevelIDSettings Instance {
      get {
        if (instance == null) {
          // The path is relative to a Resources folder and carries no file extension. A failed
          // load or a wrong asset type gives null here.
          instance = Resources.Load(DordevelSettingsPath + DordevelSettingsAssetName) as DordevelIDSettings;
          if (instance == null) {
            // If not found, autocreate the asset object.
            CreateNewInstance();
          }
        }
        return instance;
      }
    }

    private static void DirtyEditor() {
    }

    public void Clear() {
    }
  }
}
