/*
 * Picks a random look for the scene at start and applies it as one active background, a cloud
 * tint, the rain object on or off, and the camera's clear colour.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SilhouetteScript : MonoBehaviour
{
	public Image[] clouds;
	public GameObject rain;
	public GameObject[] Backgrounds;

	Camera cam;

    public enum Silhouettes
	{
		Bright,Rainy,Dusky,Sunny
	};

	void Start()
	{
		// The script must sit on the Camera's GameObject, and SetSilhouette needs cam set, so it
		// cannot be called before Start.
		cam = GetComponent<Camera> ();

		// Three independent 1-in-4 rolls, each later hit overriding earlier ones: Sunny comes out
		// with chance 1/4, Dusky 3/16, Rainy 9/64 and Bright 27/64.
		Silhouettes sil = Silhouettes.Bright;

		if (UnityEngine.Random.Range(0,4)==1)
		{
			sil = Silhouettes.Rainy;
		}
		if (UnityEngine.Random.Range(0,4)==1)
		{
			sil =Silhouettes.Dusky;
		}
		if (UnityEngine.Random.Range(0,4)==1)
		{
			sil =Silhouettes.Sunny;
		}

		SetSilhouette (sil);

	}

	void Update()
	{
	}

	public void SetSilhouette(Silhouettes sil)
	{

		// All backgrounds are switched off first so only the chosen one stays active; Backgrounds
		// needs at least four entries, used as 0 Bright, 1 Dusky, 2 Rainy, 3 Sunny.
		foreach (GameObject go in Backgrounds)
		{
			go.SetActive (false);
		}

		if (sil == Silhouettes.Bright)
		{
			rain.SetActive (false);
			foreach (Image img in clouds)
			{
				img.color = Color.white;
			}
			Backgrounds [0].SetActive (true);
			// Color takes channels from 0 to 1, hence the division by 255, for example 225/255 is
			// about 0.88.
			cam.backgroundColor = new Color (98f/255f, 225/255f, 232/255f);
		}
		else if (sil == Silhouettes.Rainy)
		{
			rain.SetActive (true);
			foreach (Image img in clouds)
			{
				img.color = new Color (245/255f, 1, 180/255f);
			}
			Backgrounds [2].SetActive (true);
			cam.backgroundColor = new Color (61/255f,101/255f,103/255f);
		}
		else if (sil == Silhouettes.Dusky)
		{
			rain.SetActive (false);
			foreach (Image img in clouds)
			{
				img.color = new Color (227/255f, 227/255f, 227/255f);
			}
			Backgrounds [1].SetActive (true);
			cam.backgroundColor = new Color (175/255f, 175/255f, 1);
		}
		else if(sil == Silhouettes.Sunny)
		{
			rain.SetActive (false);
			foreach (Image img in clouds)
			{
				img.color = Color.white;
			}
			Backgrounds [3].SetActive (true);
			cam.backgroundColor = new Color (175/255f, 175/255f, 1);
		}
	}
}
