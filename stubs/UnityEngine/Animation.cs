// Stand-in for Unity's Animator: nothing is animated; it records the triggers set since the last Rebind.
// Where an animation event would call a script method, the host or a test calls it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly HashSet<string> mTriggers = new HashSet<string>();

        public void SetTrigger(string name)
        {
            mTriggers.Add(name);
        }

        // Back to the default state, parameters reset.
        public void Rebind()
        {
            mTriggers.Clear();
        }
    }
}
