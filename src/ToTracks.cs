/*
 * track1 to track6 pick an index into trackNames, and the run methods store MULT as 1 or 2 in
 * PlayerPrefs before loading that scene, so the loaded track can read it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToTracks : MonoBehaviour 
{
	public int currTrack = 0;
	private string[] trackNames = new string[]{ "Waterfront", "Mountains", "Green_Track", "City", "DriftTrack", "tt" };

	public void track1()
	{
		currTrack = 0;
	}

	public void track2()
	{
		currTrack = 1;
	}

	public void track3()
	{
		currTrack = 2;
	}

	public void track4()
	{
		currTrack = 3;
	}

	public void track5()
	{
		currTrack = 4;
	}

	public void track6()
	{
		currTrack = 5;
	}

	public void runWithNoX()
	{
		PlayerPrefs.SetInt ("MULT", 1);
		SceneManager.LoadScene (trackNames [currTrack]);
	}

	public void runWith2X()
	{
		PlayerPrefs.SetInt ("MULT", 2);
		SceneManager.LoadScene (trackNames [currTrack]);
	}
}
