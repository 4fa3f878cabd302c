// Stands in for the DragonBones runtime: an armature component whose animation records what it plays.
namespace DragonBones
{
    public class UnityArmatureComponent : UnityEngine.MonoBehaviour
    {
        public Animation animation { get; } = new Animation();
    }

    public class Animation
    {
        public string lastAnimationName;

        public void Play(string animationName, int playTimes = -1)
        {
            lastAnimationName = animationName;
        }
    }

    public class Armature { }

    // The runtime's own bone transform: it shares its name with the engine's Transform.
    public class Transform { }

    public class WorldClock { }

    public class EventObject { }
}
