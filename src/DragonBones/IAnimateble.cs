namespace DragonBones
{
    /// <summary>
    /// - An interface for animatable objects, such as Armature or WorldClock.
    /// </summary>
    /// <version>DragonBones 5.0</version>
    /// <language>en_US</language>
    /// 
    /// <summary>
    /// - 可以更新时间线的对象接口，例如 Armature 或 WorldClock。
    /// </summary>
    /// <version>DragonBones 5.0</version>
    /// <language>zh_CN</language>
    public interface IAnimateble
    {
        /// <summary>
        /// - Advance time.
        /// </summary>
        /// <param name="passedTime">- The passed time. (In seconds)</param>
        /// <version>DragonBones 5.0</version>
        /// <language>en_US</language>
        /// 
        /// <summary>
        /// - 更新时间。
        /// </summary>
        /// <param name="passedTime">- 经过的时间。 （以秒为单位）</param>
        /// <version>DragonBones 5.0</version>
        /// <language>zh_CN</language>
        void AdvanceTime(float passedTime);
        /// <summary>
        /// - The WorldClock instance to which the current object belongs.
        /// </summary>
        /// <version>DragonBones 5.0</version>
        /// <language>en_US</language>
        /// 
        /// <summary>
        /// - 当前对象所属的 WorldClock 实例。
        /// </summary>
        /// <version>DragonBones 5.0</version>
        /// <language>zh_CN</language>
        WorldClock clock { get; set; }
    }
}
