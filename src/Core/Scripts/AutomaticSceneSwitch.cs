/*
 * Start runs as a coroutine: it waits _waitTime seconds of scaled game time, then replaces the
 * current scene with _levelToLoad, which is "Home" by default.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AutomaticSceneSwitch : MonoBehaviour 
{

    [SerializeField]
	float _waitTime = 1f;

	[SerializeField]
	string _levelToLoad = "Home";

	IEnumerator Start () 
	{
		yield return new WaitForSeconds(_waitTime);
		Application.LoadLevel(_levelToLoad);
	}

	
}
