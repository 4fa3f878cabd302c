namespace DragonBones
{
    /// <summary>
    /// - The interface of custom armature agent.
    /// </summary>
    /// <see cref="DragonBones.UnityArmatureComponent.AddDBEventListener"/>
    /// <version>DragonBones 4.7</version>
    /// <language>en_US</language>
    /// 
    /// <summary>
    /// - 自定义骨架代理接口。
    /// </summary>
    /// <see cref="DragonBones.UnityArmatureComponent.AddDBEventListener"/>
    /// <version>DragonBones 4.7</version>
    /// <language>zh_CN</language>
    public interface IArmatureProxy : IEventDispatcher<EventObject>
    {
        /// <private/>
        void _onClear();
        /// <summary>
        /// - Deprecated, please refer to {@link #armature}.
        /// </summary>
        /// <deprecated>DragonBones 4.7</depreacted>
        /// <see cref="#armature"/>
        /// <version>DragonBones 4.5</version>
        /// <language>en_US</language>
        /// 
        /// <summary>
        /// - 已废弃，请参考 {@link #armature}。
        /// </summary>
        /// <deprecated>DragonBones 4.7</depreacted>
        /// <see cref="#armature"/>
        /// <version>DragonBones 4.5</version>
        /// <language>zh_CN</language>
        void Dispose(bool disposeProxy);
        /// <summary>
        /// - The armature.
        /// </summary>
        /// <version>DragonBones 4.7</version>
        /// <language>en_US</language>
        /// 
        /// <summary>
        /// - 骨架。
        /// </summary>
        /// <version>DragonBones 4.7</version>
        /// <language>zh_CN</language>
        Armature armature { get; }
        /// <summary>
        /// - The animation player.
        /// </summary>
        /// <version>DragonBones 4.7</version>
        /// <language>en_US</language>
        /// 
        /// <summary>
        /// - 动画播放器。
        /// </summary>
        /// <version>DragonBones 4.7</version>
        /// <language>zh_CN</language>
        Animation animation { get; }
    }
}
