// Stands in for the Parse SDK's ParseInitializeBehaviour: holds the app's keys; the local store needs none.
using UnityEngine;

namespace Parse
{
    public class ParseInitializeBehaviour : MonoBehaviour
    {
        public string applicationID;
        public string dotnetKey;
    }
}
