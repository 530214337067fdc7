/*
 * Plays sound effects on audio sources held by AsyncLoader, loading clips from disk on demand
 * through coroutines on AsyncLoader's instance. A clip is read from the patches folder under
 * persistent data when present, else from streaming assets. It is then handed to CachedSoundMgr,
 * which keeps it only if its name is cached for the app or the scene. Preloading forces clips into
 * that cache.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class GameSound
{
    static HashSet<string> loadingSoundEffects = new HashSet<string>();

    /// <summary>
    /// Ids are 1-based: id 1 maps to gameSoundEffects[0], while zero, negative or past-the-end ids
    /// give null.
    /// </summary>
    private static AudioSource _GetAudioSource(int id)
    {
        if (id <= 0 || id > AsyncLoader.gameSoundEffects.Length)
        {
            return null;
        }
        return AsyncLoader.gameSoundEffects[id - 1];
    }

    private static IEnumerator _LoadSoundFile(string fileName, AudioClip[] clips)
    {

        // The one-element array serves as the coroutine's out value and stays null when a load
        // fails.
        clips[0] = null;
        System.Text.StringBuilder fullPath = new System.Text.StringBuilder("file://");
        fullPath.Append(Application.persistentDataPath);
        fullPath.Append("/patches/sounds/");
        fullPath.Append(fileName);
        if (!System.IO.File.Exists(fullPath.ToString().Substring(7)))
        {
            fullPath.Remove(0, fullPath.Length);
            fullPath.Append(PathUtil.GetStreamingAssetPath(""));
            fullPath.Append("/sounds/");
            fullPath.Append(fileName);
        }
        WWW www = new WWW(fullPath.ToString());
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            www.Dispose();
            yield break;
        }

        clips[0] = www.GetAudioClip(false, false);
        www.Dispose();

        if (clips[0] != null)
        {
            // The clip is cached only if its name is in the current set; the preload caller adds
            // it again with addDirectly.
            CachedSoundMgr.Add(fileName, clips[0], false);
        }
    }

    private static IEnumerator _PreLoadSoundFileList(string[] fileNames)
    {
        AudioClip[] clips = new AudioClip[1]; // use an array to pass return value
        for (int i = 0; i < fileNames.Length; i++)
        {
            string fileName = fileNames[i];
            // Clips already cached are skipped, so preloading twice loads nothing new.
            if (CachedSoundMgr.Find(fileName) != null)
            {
                continue;
            }
            yield return AsyncLoader.Instance().StartCoroutine(_LoadSoundFile(fileName, clips));
            if (clips[0] != null)
            {
                CachedSoundMgr.Add(fileName, clips[0], true);
            }
        }
        
    }

    private static IEnumerator _PlaySoundEffectAsync(string soundEffectName, int id, bool loop)
    {
        if (loadingSoundEffects.Contains(soundEffectName))
        {
            yield break;
        }

        AudioClip[] clips = new AudioClip[1]; // use an array to pass return value
        clips[0] = CachedSoundMgr.Find(soundEffectName);
        if (clips[0] == null) // not cached
        {
            yield return AsyncLoader.Instance().StartCoroutine(_LoadSoundFile(soundEffectName, clips));
        }

        // wait for sound lodaded and cached
        AudioClip clip = clips[0];
        if (clip == null)
        {
            yield break;
        }

        AudioSource audioSource = _GetAudioSource(id);
        if (audioSource == null)
        {
            Debug.LogError("Invalid audio source id: " + id);
            yield break;
        }

        // this makes sure that each game sound effect only occupied one audio source memory, except for music
        if (audioSource.clip != null && CachedSoundMgr.Find(audioSource.clip.name) == null)
        {
            audioSource.clip = null;
        }
        audioSource.clip = clip;
        // Naming the clip after its cache key lets the check above find it again by name.
        audioSource.clip.name = soundEffectName;
        audioSource.loop = loop;
        audioSource.Play();

    }
    /// <summary>
    /// Returns at once; playback starts when the coroutine finishes loading, or never if loading
    /// fails.
    /// </summary>
    public static void PlaySoundEffect(string soundEffectName, int id, bool loop)
    {
        AsyncLoader.Instance().StartCoroutine(_PlaySoundEffectAsync(soundEffectName, id, loop));
    }

    public static void StopSoundEffect(int id)
    {
        AudioSource audioSource = _GetAudioSource(id);
        if (audioSource == null)
        {
            Debug.LogError("Invalid audio source id: " + id);
            return;
        }
        audioSource.Stop();
    }

    public static void PreloadSoundEffects(string[] soundEffects)
    {
        AsyncLoader.Instance().StartCoroutine(_PreLoadSoundFileList(soundEffects));
    }

    public static void ClearSoundEffects()
    {
        CachedSoundMgr.Clear();
    }
}
