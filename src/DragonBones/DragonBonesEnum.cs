namespace DragonBones
{
    /// <summary>
    /// - Offset mode.
    /// </summary>
    /// <version>DragonBones 5.0</version>
    /// <language>en_US</language>
    /// 
    /// <summary>
    /// - 偏移模式。
    /// </summary>
    /// <version>DragonBones 5.0</version>
    /// <language>zh_CN</language>
    public enum BlendMode
    {
        /// <summary>
        /// None is -1, outside the real range, so default(BlendMode) is Normal, not None.
        /// </summary>
        None = -1,
        Normal = 0,
        Add = 1,
        Alpha = 2,
        Darken = 3,
        Difference = 4,
        Erase = 5,
        HardLight = 6,
        Invert = 7,
        Layer = 8,
        Lighten = 9,
        Multiply = 10,
        Overlay = 11,
        Screen = 12,
        Subtract = 13,
    }

    /// <summary>
    /// - Bounding box type.
    /// </summary>
    /// <version>DragonBones 5.0</version>
    /// <language>en_US</language>
    /// 
    /// <summary>
    /// - 边界框类型。
    /// </summary>
    /// <version>DragonBones 5.0</version>
    /// <language>zh_CN</language>
    public enum BoundingBoxType
    {
        /// <summary>
        /// Real shapes start at 0. None marks a missing bounding box.
        /// </summary>
        None = -1,
        Rectangle = 0,
        Ellipse = 1,
        Polygon = 2
    }

    /// <summary>
    /// - Armature display type.
    /// </summary>
    public enum ArmatureType
    {
        /// <summary>
        /// ArmatureType.Armature is 0 but DisplayType.Armature is 1, so never convert between these
        /// two enums by value.
        /// </summary>
        None = -1,
        Armature = 0,
        MovieClip = 1,
        Stage = 2
    }

    /// <summary>
    /// - Slot display type.
    /// </summary>
    /// <see cref="DragonBones.SlotData"/>
    /// <version>DragonBones 3.0</version>
    /// <language>en_US</language>
    /// 
    /// <summary>
    /// - 插槽显示对象类型。
    /// </summary>
    /// <see cref="DragonBones.SlotData"/>
    /// <version>DragonBones 3.0</version>
    /// <language>zh_CN</language>
    public enum DisplayType
    {
        /// <summary>
        /// Values are explicit. Keep BoundingBox at 3 when adding members.
        /// </summary>
        None = -1,
        Image = 0,
        Armature = 1,
        Mesh = 2,
        BoundingBox = 3,
    }

    /// <summary>
    /// - Animation fade out mode.
    /// </summary>
    /// <version>DragonBones 4.5</version>
    /// <language>en_US</language>
    /// 
    /// <summary>
    /// - 动画淡出模式。
    /// </summary>
    /// <version>DragonBones 4.5</version>
    /// <language>zh_CN</language>
    public enum AnimationFadeOutMode
    {
        /// <summary>
        /// Here None is 0, unlike the other enums, so default(AnimationFadeOutMode) is None.
        /// </summary>
        None = 0,
        SameLayer = 1,
        SameGroup = 2,
        SameLayerAndGroup = 3,
        All = 4
    }

    /// <private/>
    internal enum OutCode
    {
        /// <summary>
        /// These are Cohen–Sutherland style region bits, one per side. Above-left is Left|Top = 5.
        /// If two codes AND to nonzero, both points are outside the same side.
        /// </summary>
        InSide = 0, // 00000
        Left = 1, // 00001
        Right = 2,// 00010
        Top = 4,// 00100
        Bottom = 8// 01000       
    }

    /// <summary>
    /// - Init armature action.
    /// </summary>
    /// <version>DragonBones 5.0</version>
    /// <language>en_US</language>
    /// 
    /// <summary>
    /// - 骨架动作。
    /// </summary>
    /// <version>DragonBones 5.0</version>
    /// <language>zh_CN</language>
    public enum ActionType
    {
        /// <summary>
        /// Play is the only action. None = -1 marks that there is none.
        /// </summary>
        None = -1,
        /// <summary>
        /// - Play animation.
        /// </summary>
        /// <language>en_US</language>
        /// 
        /// <summary>
        /// - 播放动画。
        /// </summary>
        /// <language>zh_CN</language>
        Play = 0,
    }

    /// <summary>
    /// - Event type.
    /// </summary>
    /// <version>DragonBones 3.0</version>
    /// <language>en_US</language>
    /// 
    /// <summary>
    /// - 事件类型。
    /// </summary>
    /// <version>DragonBones 3.0</version>
    /// <language>zh_CN</language>
    public enum EventType
    {
        None = -1,
        /// <summary>
        /// Frame and Sound are explicitly 10 and 11, so these values don't run on from None.
        /// </summary>
        Frame = 10,
        Sound = 11
    }

    public enum SortingMode
    {
        /// <summary>
        /// - Render the front and back order by the depth of the bone.
        /// </summary>
        /// <version>DragonBones v5.1.4</version> 
        /// <language>en_US</language>
        /// 
        /// <summary>
        /// - 按骨骼深度排序渲染前后顺序。
        /// </summary>
        /// <version>DragonBones v5.1.4</version> 
        /// <language>zh_CN</language>
        SortByZ = 0,
        /// <summary>
        /// - Render the front and back order in the order of the display list.
        /// </summary>
        /// <version>DragonBones v5.1.4</version> 
        /// <language>en_US</language>
        /// 
        /// <summary>
        /// - 按显示列表次序排序渲染前后顺序。
        /// </summary>
        /// <version>DragonBones v5.1.4</version> 
        /// <language>zh_CN</language>
        SortByOrder = 1
    }
    /// <internal/>
    internal enum BoneTransformDirty { None = 0, Self = 1, All = 2 }
    /// <internal/>
    internal enum TweenType
    {
        None = 0,
        Once = 1,
        Always = 2,
    }
}
