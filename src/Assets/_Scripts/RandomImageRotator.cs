/*
 * Shows one randomly chosen image and a random text line on a panel for three seconds. Calls made
 * while one is showing are ignored until the Wait coroutine hides both and clears florStp.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RandomImageRotator : MonoBehaviour {

	public GameObject[] florImg;
	/// <summary>
	/// Kept so Wait hides the same image that Flor enabled.
	/// </summary>
	private int florImgIndex;
	public string[] florTex;
	public Text florTexUi;
	public GameObject florTexPanel;
	private bool florStp;

	public void Flor(){
		if (florStp == false){
			florImgIndex = Random.Range(0, florImg.Length);
			florImg[florImgIndex].SendMessage("Enable");
			florTexUi.text =  florTex[Random.Range(0,florTex.Length)];
			florTexPanel.SendMessage("Enable");
			florStp = true;
			StartCoroutine(Wait());
		}
	}

	public IEnumerator Wait(){
		yield return new WaitForSeconds(3);
		florImg[florImgIndex].SendMessage("Disable");
		florTexPanel.SendMessage("Disable");
		florStp = false;
	}
}
