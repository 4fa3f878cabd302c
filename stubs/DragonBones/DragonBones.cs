// Stands in for the DragonBones runtime: an armature component whose animation records what it plays.
using System.Collections.Generic;

namespace DragonBones
{
    public class UnityArmatureComponent : UnityEngine.MonoBehaviour
    {
        public Animation animation { get; } = new Animation();
    }

    public class Animation
    {
        public string lastAnimationName;
        public List<string> playedNames = new List<string>();

        public void Play(string animationName, int playTimes = -1)
        {
            lastAnimationName = animationName;
            playedNames.Add(animationName);
        }
    }

    public class Armature { }

    public class WorldClock { }

    public class EventObject { }
}
