using UnityEngine;
using UnityEngine.UI;

public class Achievements : MonoBehaviour
{
	public Text lblMainMenuTotalCoins;

	// Shows the saved total on the main menu's coin label.
	public void Reset ()
	{
		if (lblMainMenuTotalCoins != null) {
			lblMainMenuTotalCoins.text = PlayerPrefs.GetInt ("totalCoins", 0).ToString ();
		}
	}
}
