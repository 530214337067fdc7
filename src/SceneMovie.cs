/*
 * Plays a full-screen intro movie that input can cancel, then loads SceneLogin asynchronously once
 * playback returns.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.SceneManagement;


public class SceneMovie : MonoBehaviour
{
	string moviePath = "movie/cg.mp4";

	IEnumerator PlayMovie()
	{
		Handheld.PlayFullScreenMovie(moviePath, Color.black, FullScreenMovieControlMode.CancelOnInput);
		yield return 0;
		yield return SceneManager.LoadSceneAsync("SceneLogin");
	}

	void Start ()
	{
        StartCoroutine(PlayMovie());
	}
}
