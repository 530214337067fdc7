// Stand-in for the Unity player on an Android device: loads the settings, plays SceneLaunch and
// runs frames at Application.targetFrameRate until quit; standard input is the device.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    /// <summary>
    /// Takes the last "--settings" path and loads it, then queues stdin lines on a background
    /// thread. Each frame runs the queued commands, calls PlayerLoop.RunFrame and sleeps to pace
    /// targetFrameRate (30 when not positive) until a quit.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string settings = "stubs/Player/player.json";
            for (int i = 0; i + 1 < args.Length; ++i)
            {
                if (args[i] == "--settings")
                {
                    settings = args[i + 1];
                }
            }
            StandInSettings.Load(settings);
            IosInternal.Use();

            ConcurrentQueue<string> commands = new ConcurrentQueue<string>();
            Thread reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    commands.Enqueue(line);
                }
            });
            reader.IsBackground = true;
            reader.Start();

            PlayerScenes.Register();
            SceneManager.LoadScene("SceneLaunch");

            Stopwatch clock = Stopwatch.StartNew();
            bool running = true;
            while (running && !StandInSettings.quitRequested)
            {
                string command;
                while (running && commands.TryDequeue(out command))
                {
                    running = PlayerInput.Execute(command, Console.Out);
                }

                long frameStart = clock.ElapsedMilliseconds;
                PlayerLoop.RunFrame();
                Console.Out.Flush();

                int rate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;
                long wait = 1000 / rate - (clock.ElapsedMilliseconds - frameStart);
                if (wait > 0)
                {
                    Thread.Sleep((int)wait);
                }
            }

            PlayerLoop.ApplicationQuit();
            return 0;
        }
    }
}
