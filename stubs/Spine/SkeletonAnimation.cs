// Stands in for the Spine runtime (skeletal animation renderer): holds the state and the skeleton's flip; nothing is drawn.
using UnityEngine;

namespace Spine
{
    public class TrackEntry
    {
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);

        public event TrackEntryDelegate Complete;

        /// <summary>
        /// The host plays the current animation to its end, as the renderer would.
        /// </summary>
        public void PlayToEnd()
        {
            if (Complete != null)
            {
                Complete(new TrackEntry());
            }
        }
    }

    public class Skeleton
    {
        public bool FlipY;
    }
}

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public Spine.AnimationState state;

        public Skeleton Skeleton { get; private set; }

        void Awake()
        {
            state = new Spine.AnimationState();
            Skeleton = new Skeleton();
        }
    }
}
