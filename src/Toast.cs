/*
 * Shows a message by activating itself, then destroys its own GameObject two seconds later through
 * Invoke.
 */
using UnityEngine;

public class Toast : MonoBehaviour {


	public UnityEngine.UI.Text tipText;
	
	public void ShowText(string str)
	{

		tipText.text = str;
		Show ();

	}
	private void Show()
	{

		gameObject.SetActive (true);
		Invoke ("CloseTip", 2);

	}
	public void CloseTip()
	{
		Destroy (gameObject);
	}


}
