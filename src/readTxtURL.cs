/*
 * Fetches a promoted-app entry and shows its icon on two buttons. rndCheck downloads a count and
 * picks rndNumber below it. Check downloads the records, waits for rndNumber, stores the title and
 * link of the matching record and starts LoadImage for its icon. A failed download hides both
 * buttons.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class readTxtURL : MonoBehaviour 
{
	public int rndNumber;
	public int rnd;
	public string iconURL;
	public string linkURL;
	public string appTitle;
	public GameObject btnObject;
	public GameObject btnObject1;
	public GameObject iconTex;
	bool rndSet;


	public void Start()
	{
		StartCoroutine(rndCheck());
		StartCoroutine(Check());
	}
	public void Awake()
	{


	}
	public void onClickLink(){
		Application.OpenURL(linkURL);
	}

	// Loading Images
	IEnumerator LoadImage(string iconURL)
	{
		WWW iconW = new WWW(iconURL);
		yield return iconW;
		if (iconW.isDone && iconW.error == null) {
			Texture2D iconTexture = iconW.texture;
			Sprite iconSprite = Sprite.Create(iconTexture, new Rect(0, 0, iconTexture.width, iconTexture.height), new Vector2(50, 50));
			btnObject.GetComponent<Image>().sprite = iconSprite;
			btnObject1.GetComponent<Image>().sprite = iconSprite;
		} else 
		{
			btnObject.SetActive (false);
			btnObject1.SetActive (false);
		}
	}

	// reading files
	IEnumerator rndCheck()
	{
		WWW r = new WWW("http://www.solnovik.com/links.txt");

		yield return r;
		if(r.isDone && r.bytesDownloaded > 0 && int.TryParse(r.text, out rnd))
		{
			// Random.Range with ints excludes the max: a file text of '5' gives rndNumber 0 to 4.
			rndNumber  = Random.Range(0,rnd);
			rndSet = true;
		}
		else
		{
			btnObject.SetActive (false);
			btnObject1.SetActive (false);
		}
	}

	// checking title and url in files
	IEnumerator Check(){

		WWW w = new WWW("http://www.solnovik.com/titles.txt");
		yield return w;
		if(w.isDone)
		{
			if(w.error != null)
			{
				Debug.Log("Error .. " + w.error);
				btnObject.SetActive (false);
				btnObject1.SetActive (false);

			}
			else
			{
				while (!rndSet) yield return null;
				// Records look like 'index|title|link|icon' and are split on '^'. Each record's
				// first field must parse as an integer, and a matching record needs all four
				// fields.
				string[] linesInFile = w.text.Split('^');
				foreach (string line in linesInFile)
				{
					string[] sectionInLine = line.Split('|');
					
					if(rndNumber == int.Parse(sectionInLine[0].Trim()))
					{
						appTitle = sectionInLine[1].Trim();
						linkURL = sectionInLine[2].Trim();
						iconURL = sectionInLine[3].Trim();
						StartCoroutine(LoadImage(iconURL));
					}
				}
	 		}
		}
		else
		{
			btnObject.SetActive (false);
			btnObject1.SetActive (false);
		}
	}
}
