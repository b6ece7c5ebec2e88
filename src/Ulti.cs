using UnityEngine;

public class Ulti
{
	public static void SetRectTransformSize (RectTransform rectTransform, Vector2 size)
	{
		rectTransform.sizeDelta = size;
	}

	/// <summary>
	/// The bonus words, comma separated, from Resources/BonusWords.
	/// </summary>
	public static string LoadBonusWordList ()
	{
		return ((TextAsset)Resources.Load ("BonusWords")).text.Trim ();
	}
}
