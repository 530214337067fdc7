/*
 * Maps each name that Lua scripts use to the static Register of its wrapper, and registers either
 * every wrapper or a single one into the Lua state it is given. The table is built once, when the
 * class is first used, and is only read after that. Neither Bind overload keeps the state pointer.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Every Lua binding in the build, by the name scripts see. LuaScriptMgr.Start registers them
/// all; LuaScriptMgr.Bind registers the one named.
/// </summary>
public static class LuaBinder
{
    /// <summary>
    /// Keys are the names scripts see, not always the wrapper's C# name: namespaced and nested
    /// types keep their dots here, while their wrappers use underscores. The collection initializer
    /// calls Add, so a duplicate key would throw when the class is first touched.
    /// </summary>
    static readonly Dictionary<string, Action<IntPtr>> wraps = new Dictionary<string, Action<IntPtr>>
    {
        { "UnityEngine.GameObject", GameObjectWrap.Register },
        { "UnityEngine.Component", ComponentWrap.Register },
        { "UnityEngine.Camera", CameraWrap.Register },
        { "CityOutHelper", CityOutHelperWrap.Register },
        { "Device", DeviceWrap.Register },
        { "DragScrollView", DragScrollViewWrap.Register },
        { "EffectControl", EffectControlWrap.Register },
        { "FacebookLog", FacebookLogWrap.Register },
        { "GameCacheHelper", GameCacheHelperWrap.Register },
        { "GameSound", GameSoundWrap.Register },
        { "GameTime", GameTimeWrap.Register },
        { "UnityEngine.UI.GridLayoutGroup.Constraint", GridLayoutGroup_ConstraintWrap.Register },
        { "HFlipDragHandler", HFlipDragHandlerWrap.Register },
        { "HInfiniteScroll", HInfiniteScrollWrap.Register },
        { "HorizontalDragHandler", HorizontalDragHandlerWrap.Register },
        { "HrefTextControl", HrefTextControlWrap.Register },
        { "InfiniteScroll", InfiniteScrollWrap.Register },
        { "KochavaApi", KochavaApiWrap.Register },
        { "LinkText", LinkTextWrap.Register },
        { "LuaHelper", LuaHelperWrap.Register },
        { "LuaUtil", LuaUtilWrap.Register },
        { "MapBinReader", MapBinReaderWrap.Register },
        { "MapCountryBinReader", MapCountryBinReaderWrap.Register },
        { "MapSurfaceBinReader", MapSurfaceBinReaderWrap.Register },
        { "MapTerrainBinReader", MapTerrainBinReaderWrap.Register },
        { "MathHelper", MathHelperWrap.Register },
        { "NetworkdHelper", NetworkdHelperWrap.Register },
        { "RBinReader", RBinReaderWrap.Register },
        { "ScrollItemAutoDetecter", ScrollItemAutoDetecterWrap.Register },
        { "ScrollRectHandler", ScrollRectHandlerWrap.Register },
        { "SdkHelper", SdkHelperWrap.Register },
        { "SurfaceBinReader", SurfaceBinReaderWrap.Register },
        { "TransformHelper", TransformHelperWrap.Register },
        { "UnityWrap", UnityWrapWrap.Register },
        { "TweenHelper", TweenHelperWrap.Register },
        { "garnoNor.UI.TweenAlpha", garnoNor_UI_TweenAlphaWrap.Register },
        { "garnoNor.UI.TweenAnchoredPosY", garnoNor_UI_TweenAnchoredPosYWrap.Register },
        { "garnoNor.UI.TweenCanvasGroupAlpha", garnoNor_UI_TweenCanvasGroupAlphaWrap.Register },
        { "garnoNor.UI.TweenPosition", garnoNor_UI_TweenPositionWrap.Register },
        { "garnoNor.UI.TweenRotation", garnoNor_UI_TweenRotationWrap.Register },
        { "garnoNor.UI.TypewriterEffect", garnoNor_UI_TypewriterEffectWrap.Register },
        { "iosHelper", iosHelperWrap.Register },
    };

    /// <summary>
    /// Registers every entry in one pass over the table.
    /// </summary>
    public static void Bind(IntPtr L)
    {
        // Dictionary makes no promise about enumeration order, so registration need not follow the
        // order written above.
        foreach (Action<IntPtr> register in wraps.Values)
        {
            register(L);
        }
    }

    /// <summary>
    /// Registers only the wrapper whose key matches name exactly, case included. An unknown name
    /// returns false and registers nothing, so Bind(L, "Camera") fails while Bind(L,
    /// "UnityEngine.Camera") succeeds.
    /// </summary>
    public static bool Bind(IntPtr L, string name)
    {
        Action<IntPtr> register;
        // A null name makes TryGetValue throw ArgumentNullException rather than return false.
        if (!wraps.TryGetValue(name, out register))
        {
            return false;
        }

        register(L);
        return true;
    }
}
