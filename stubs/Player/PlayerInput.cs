// Stand-in for the device's input and screen: one command a line, as a person or a native plug-in
// would act on the running game.
using System;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Player
{
    public static class PlayerInput
    {
        // Returns false once the player should stop.
        public static bool Execute(string line, TextWriter output)
        {
            string[] words = line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return true;
            }

            switch (words[0])
            {
                case "click":
                    if (words.Length < 2) break;
                    Click(Target(words[1], output));
                    return true;
                case "send":
                    if (words.Length < 3) break;
                    string[] rest = words[2].Split(new char[] { ' ' }, 2);
                    PlayerLoop.SendMessage(words[1], rest[0], rest.Length > 1 ? rest[1] : null);
                    return true;
                case "pause":
                    PlayerLoop.ApplicationPause(true);
                    return true;
                case "resume":
                    PlayerLoop.ApplicationPause(false);
                    return true;
                case "dump":
                    output.Write(Dump());
                    return true;
                case "quit":
                    return false;
            }

            output.WriteLine("unknown command: " + line);
            return true;
        }

        static GameObject Target(string path, TextWriter output)
        {
            GameObject go = GameObject.Find(path);
            if (go == null)
            {
                output.WriteLine("no active object at " + path);
            }
            return go;
        }

        // Pointer down, up and click, delivered to every handler on the object, as the event
        // system does for a tap.
        public static void Click(GameObject go)
        {
            if (go == null)
            {
                return;
            }

            PointerEventData data = new PointerEventData();
            foreach (IPointerDownHandler handler in go.GetComponents<IPointerDownHandler>())
            {
                handler.OnPointerDown(data);
            }
            foreach (IPointerUpHandler handler in go.GetComponents<IPointerUpHandler>())
            {
                handler.OnPointerUp(data);
            }
            foreach (IPointerClickHandler handler in go.GetComponents<IPointerClickHandler>())
            {
                handler.OnPointerClick(data);
            }
        }

        // The active hierarchy, one object a line, with each Text's text: the stand-in's screen.
        public static string Dump()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("scene " + SceneManager.GetActiveScene().name);
            foreach (GameObject root in PlayerLoop.RootObjects())
            {
                Dump(root.transform, 0, sb);
            }
            return sb.ToString();
        }

        static void Dump(Transform t, int depth, StringBuilder sb)
        {
            if (!t.gameObject.activeSelf)
            {
                return;
            }

            sb.Append(' ', depth * 2).Append(t.name);
            Text text = t.GetComponent<Text>();
            if (text != null)
            {
                sb.Append(": ").Append(text.text);
            }
            sb.AppendLine();
            for (int i = 0; i < t.childCount; ++i)
            {
                Dump(t.GetChild(i), depth + 1, sb);
            }
        }
    }
}
