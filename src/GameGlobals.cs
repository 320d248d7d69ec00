/*
 * Awake publishes this object through the static Instance field.
 */
using UnityEngine;

public class GameGlobals : MonoBehaviour
{
	public static GameGlobals Instance;
	public Achievements achievements;

	public void Awake ()
	{
		Instance = this;
	}
}
