/*
 * Turns the scene's "GrainApp" object into a persistent host: it renames the object, keeps it
 * across scene loads, and attaches the empty AppAsyncLoader component, which static classes use
 * through Instance() to run coroutines. It also collects the AudioSource of each child whose name
 * starts with "gameSoundEffect".
 */
using UnityEngine;


public class AppAsyncLoader : MonoBehaviour
{

}

public class AsyncLoader
{
    private static MonoBehaviour appInstance = null;
    private static GameObject lastObject = null;
    public static AudioSource[] gameSoundEffects = new AudioSource[4] /* gameSoundEffect1 ~ gameSoundEffect4 */;

    public static int Init()
    {
        GameObject appgo = GameObject.Find("GrainApp");

        // On a later call, the new "GrainApp" copy is destroyed and the first host is kept.
        if (lastObject != null)
        {
            GameObject.Destroy(appgo);
            return 0;
        }

        appgo.name = "AppGlobalMgr";
        lastObject = appgo;

        GameObject.DontDestroyOnLoad(appgo);

        appInstance = appgo.AddComponent<AppAsyncLoader>();

        for (int i = 0; i < appgo.transform.childCount; ++i)
        {
            Transform child = appgo.transform.GetChild(i);
            string childName = child.name;
            if (childName.StartsWith("gameSoundEffect"))
            {
                // The last character is parsed as the slot number: "gameSoundEffect3" fills index
                // 2. Only the suffixes 1 to 4 fit the four-slot array.
                int playChildIndex = int.Parse(childName.Substring(childName.Length - 1));
                gameSoundEffects[playChildIndex - 1] = child.GetComponent<AudioSource>();
            }
        }

        return 0;
    }

    public static MonoBehaviour Instance()
    {
        return appInstance;
    }

   

}
