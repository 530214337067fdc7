// Stand-in for the game's Unity scenes: builds SceneLaunch, SceneLogin and SceneMovie with the objects
// the game's code looks up, as the scene files would hold them.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Registers three scene builders with PlayerLoop by name, so loading a scene by that name runs
    /// its builder. Make parents each new object without keeping its world position, and goProgress
    /// and goDialog start inactive once their children exist.
    /// </summary>
    public static class PlayerScenes
    {
        public static void Register()
        {
            PlayerLoop.AddScene("SceneLaunch", BuildSceneLaunch);
            PlayerLoop.AddScene("SceneLogin", BuildSceneLogin);
            PlayerLoop.AddScene("SceneMovie", BuildSceneMovie);
        }

        static GameObject Make(string name, GameObject parent, params Type[] components)
        {
            GameObject go = new GameObject(name, components);
            if (parent != null)
            {
                go.transform.SetParent(parent.transform, false);
            }
            return go;
        }

        static void BuildSceneLaunch()
        {
            GameObject canvas = Make("Canvas", null, typeof(RectTransform), typeof(Canvas));
            GameObject goProgress = Make("goProgress", canvas, typeof(RectTransform));
            Make("txtProgress", goProgress, typeof(RectTransform), typeof(Text));
            Make("imgProgressFg", goProgress, typeof(RectTransform), typeof(Image));
            Make("imgBullet", goProgress, typeof(RectTransform), typeof(Image));
            goProgress.SetActive(false);
            Make("txtStatus", canvas, typeof(RectTransform), typeof(Text));
            Make("txtVersion", canvas, typeof(RectTransform), typeof(Text));
            GameObject goDialog = Make("goDialog", canvas, typeof(RectTransform), typeof(Image));
            Make("txtContent", goDialog, typeof(RectTransform), typeof(Text));
            GameObject btnOk = Make("btnOk", goDialog, typeof(RectTransform), typeof(Image), typeof(Button));
            Make("txtOk", btnOk, typeof(RectTransform), typeof(Text));
            goDialog.SetActive(false);
            Make("Launcher", null, typeof(SceneLaunch));
            Make("SdkHandler", null, typeof(SdkHandler), typeof(androidEventHandle), typeof(iOSEventHandle), typeof(KeyboardEventHandler));
        }

        static void BuildSceneLogin()
        {
            GameObject app = Make("GrainApp", null, typeof(GameMain));
            for (int i = 1; i <= 4; ++i)
            {
                Make("gameSoundEffect" + i, app, typeof(AudioSource));
            }
        }

        static void BuildSceneMovie()
        {
            Make("SceneMovie", null, typeof(SceneMovie));
        }
    }
}
