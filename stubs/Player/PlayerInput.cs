// Stand-in for the device's input and screen: one command a line, as a person or a native plug-in
// would act on the running game.
using System;
using System.Globalization;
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
                case "down":
                    if (words.Length < 2) break;
                    Down(Target(words[1], output));
                    return true;
                case "up":
                    if (words.Length < 2) break;
                    Up(Target(words[1], output));
                    return true;
                case "exit":
                    if (words.Length < 2) break;
                    Exit(Target(words[1], output));
                    return true;
                case "type":
                    if (words.Length < 3) break;
                    Type(Target(words[1], output), words[2], output);
                    return true;
                case "set":
                    if (words.Length < 3) break;
                    Set(Target(words[1], output), words[2], output);
                    return true;
                case "send":
                    if (words.Length < 3) break;
                    string[] rest = words[2].Split(new char[] { ' ' }, 2);
                    PlayerLoop.SendMessage(words[1], rest[0], rest.Length > 1 ? rest[1] : null);
                    return true;
                case "drag":
                    if (words.Length < 3) break;
                    string[] dragArgs = words[2].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    float dragX, dragY;
                    int dragSteps = 1;
                    if (dragArgs.Length < 2 || !float.TryParse(dragArgs[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dragX)
                        || !float.TryParse(dragArgs[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dragY)
                        || (dragArgs.Length > 2 && !int.TryParse(dragArgs[2], out dragSteps)) || dragSteps < 1) break;
                    Drag(Target(words[1], output), new Vector2(dragX, dragY), dragSteps);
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

        // Delivers an event to each handler; one that throws is logged and the rest still get it,
        // as the event system does.
        static void Send<T>(T[] handlers, Action<T> call)
        {
            foreach (T handler in handlers)
            {
                try
                {
                    call(handler);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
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
            Send(go.GetComponents<IPointerDownHandler>(), handler => handler.OnPointerDown(data));
            Send(go.GetComponents<IPointerUpHandler>(), handler => handler.OnPointerUp(data));
            Send(go.GetComponents<IPointerClickHandler>(), handler => handler.OnPointerClick(data));
        }

        // A drag from the object's position by delta in equal steps, as the event system delivers
        // it: to the nearest object from this one up with a drag handler, to each of its enabled
        // handlers, potential drag and begin drag, a drag each step, then end drag.
        public static void Drag(GameObject go, Vector2 delta, int steps)
        {
            if (go == null)
            {
                return;
            }

            Vector2 start = go.transform.position;
            while (go != null && Handlers<IDragHandler>(go).Length == 0)
            {
                go = go.transform.parent == null ? null : go.transform.parent.gameObject;
            }
            if (go == null)
            {
                return;
            }

            PointerEventData data = new PointerEventData { position = start, pressPosition = start };
            Send(Handlers<IInitializePotentialDragHandler>(go), handler => handler.OnInitializePotentialDrag(data));
            Send(Handlers<IBeginDragHandler>(go), handler => handler.OnBeginDrag(data));
            for (int i = 1; i <= steps; ++i)
            {
                Vector2 position = start + delta * ((float)i / steps);
                data.delta = position - data.position;
                data.position = position;
                Send(Handlers<IDragHandler>(go), handler => handler.OnDrag(data));
            }
            Send(Handlers<IEndDragHandler>(go), handler => handler.OnEndDrag(data));
        }

        static T[] Handlers<T>(GameObject go)
        {
            return Array.FindAll(go.GetComponents<T>(), handler => !(handler is Behaviour behaviour) || behaviour.isActiveAndEnabled);
        }

        // Pointer down (held until up), as the event system sends a press.
        public static void Down(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            Send(go.GetComponents<IPointerDownHandler>(), handler => handler.OnPointerDown(new PointerEventData()));
        }

        public static void Up(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            Send(go.GetComponents<IPointerUpHandler>(), handler => handler.OnPointerUp(new PointerEventData()));
        }

        // The pointer leaves the object (the finger slides off it).
        public static void Exit(GameObject go)
        {
            if (go == null)
            {
                return;
            }
            Send(go.GetComponents<IPointerExitHandler>(), handler => handler.OnPointerExit(new PointerEventData()));
        }

        // Typing into an InputField on the on-screen keyboard: the field's text is selected on focus,
        // so the typed text replaces it, a character at a time; then the edit ends (keyboard done).
        public static void Type(GameObject go, string text, TextWriter output)
        {
            InputField input = go == null ? null : go.GetComponent<InputField>();
            if (input == null)
            {
                if (go != null) output.WriteLine("no InputField at " + go.name);
                return;
            }
            input.ActivateInputField();
            for (int i = 1; i <= text.Length; ++i)
            {
                input.text = text.Substring(0, i);
            }
            input.DeactivateInputField();
        }

        // Turns a Toggle on or off (true / false) or drags a Slider to a value.
        public static void Set(GameObject go, string value, TextWriter output)
        {
            if (go == null)
            {
                return;
            }
            Toggle toggle = go.GetComponent<Toggle>();
            Slider slider = go.GetComponent<Slider>();
            bool on;
            float number;
            if (toggle != null && bool.TryParse(value, out on))
            {
                toggle.isOn = on;
            }
            else if (slider != null && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                slider.value = number;
            }
            else
            {
                output.WriteLine("cannot set " + go.name + " to " + value + " (a Toggle takes true or false, a Slider a number)");
            }
        }

        // The active hierarchy, one object a line, with each Text's text, Toggle's state, Slider's value,
        // InputField's text and Image's or renderer's material, then the labels OnGUI drew and the image
        // effects' materials blitted to the screen in the last frame: the stand-in's screen.
        public static string Dump()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("scene " + SceneManager.GetActiveScene().name);
            foreach (GameObject root in PlayerLoop.RootObjects())
            {
                Dump(root.transform, 0, sb);
            }
            foreach (var label in GUI.drawnLabels)
            {
                sb.Append("label at (").Append(label.position.x).Append(", ").Append(label.position.y).Append("): ").AppendLine(label.text);
            }
            foreach (Material material in Graphics.screenBlits)
            {
                sb.Append("image effect: ").AppendLine(material == null ? "none" : material.name);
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
            Toggle toggle = t.GetComponent<Toggle>();
            if (toggle != null)
            {
                sb.Append(toggle.isOn ? " [on]" : " [off]");
            }
            Slider slider = t.GetComponent<Slider>();
            if (slider != null)
            {
                sb.Append(" = ").Append(slider.value.ToString(CultureInfo.InvariantCulture));
            }
            InputField input = t.GetComponent<InputField>();
            if (input != null)
            {
                sb.Append(" [").Append(input.text).Append(']');
            }
            Image image = t.GetComponent<Image>();
            Renderer renderer = t.GetComponent<Renderer>();
            Material shown = image != null ? image.material : renderer != null ? renderer.sharedMaterial : null;
            if (shown != null)
            {
                sb.Append(" (material ").Append(shown.name).Append(')');
            }
            sb.AppendLine();
            for (int i = 0; i < t.childCount; ++i)
            {
                Dump(t.GetChild(i), depth + 1, sb);
            }
        }
    }
}
