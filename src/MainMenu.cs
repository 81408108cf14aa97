/*
 * Main menu buttons: each plays the attached AudioSource, then starts a level load, quits, or
 * opens a store page. New and load games show the loading canvas and run a coroutine that fills
 * the bar from the async progress; LoadGame also sets the Load PlayerPrefs flag to 1 first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MainMenu : MonoBehaviour {
	public Canvas loadCan;
	public Image loadBar;
	AudioSource audio;

	public string gameAccountName;
	public string gamePackageName;

	public AsyncOperation asyncLoad;
	public Button loadButt;
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
		// The load button is usable only once the isSaved key holds a value above zero.
		if(PlayerPrefs.GetInt("isSaved" , 0) > 0){
			loadButt.interactable = true;
		}else{
			loadButt.interactable = false;
		}
	}


	IEnumerator LoadLevel(){
		asyncLoad = Application.LoadLevelAsync(1);
		
		
		while(!asyncLoad.isDone){
			loadBar.fillAmount = asyncLoad.progress;
			yield return null;
		}
		yield return asyncLoad;
	}

	public void NewGame(){
		audio.Play ();
		loadCan.enabled = true;
		StartCoroutine(LoadLevel());


	}
	public void LoadGame(){
		audio.Play ();
		PlayerPrefs.SetInt("Load" , 1);
		loadCan.enabled = true;
		StartCoroutine(LoadLevel());

	}

	public void ExitGame(){
		audio.Play ();
		Application.Quit();	
	}

	public void MoreApps(){
		audio.Play ();
		Application.OpenURL ("market://search?q=pub:" + gameAccountName);
	}
	public void ReviewApp(){
		audio.Play ();
		Application.OpenURL ("market://details?id="+gamePackageName);
	}

	//Ads
	IEnumerator AdsShow(){
		yield return new WaitForSeconds(1.8f);
		Ads.ShowAd();
	}
}
