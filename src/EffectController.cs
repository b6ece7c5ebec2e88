using Holoville.HOTween;
using UnityEngine;

public class EffectController : MonoBehaviour
{
	public static EffectController controller;

	void Awake ()
	{
		controller = this;
	}

	/// <summary>
	/// Moves the object left, right and back to where it was.
	/// </summary>
	public void Shake (GameObject gameObject)
	{
		HOTween.Complete (gameObject.GetInstanceID ());
		Vector3 position = gameObject.transform.localPosition;
		Sequence mySequence = new Sequence (new SequenceParms ().IntId (gameObject.GetInstanceID ()));
		mySequence.Append (HOTween.To (gameObject.transform, 0.05f, new TweenParms ()
			.Prop ("localPosition", new Vector3 (position.x - 20, position.y, position.z))));
		mySequence.Append (HOTween.To (gameObject.transform, 0.1f, new TweenParms ()
			.Prop ("localPosition", new Vector3 (position.x + 20, position.y, position.z))));
		mySequence.Append (HOTween.To (gameObject.transform, 0.05f, new TweenParms ()
			.Prop ("localPosition", position)));
		mySequence.Play ();
	}

	/// <summary>
	/// Grows the object from a tenth of its scale to its own scale.
	/// </summary>
	public void PlayPopUpEffect (GameObject gameObject)
	{
		HOTween.Complete (gameObject.GetInstanceID ());
		Vector3 scale = gameObject.transform.localScale;
		gameObject.transform.localScale = scale * 0.1f;
		Sequence mySequence = new Sequence (new SequenceParms ().IntId (gameObject.GetInstanceID ()));
		mySequence.Append (HOTween.To (gameObject.transform, 0.3f, new TweenParms ()
			.Prop ("localScale", scale)));
		mySequence.Play ();
	}
}
