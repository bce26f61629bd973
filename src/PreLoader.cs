/*
 * Loads Garage_scene as soon as this scene starts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PreLoader : MonoBehaviour 
{
	void Start () {
		SceneManager.LoadScene ("Garage_scene");
	}
}
