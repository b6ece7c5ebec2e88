// Stand-in for HOTween, the tween library, which no registry serves: sequences of Vector3 tweens on a
// Transform's localScale or localPosition, played one after another on the engine's frames.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Holoville.HOTween
{
	public enum LoopType { Restart }

	public class TweenParms
	{
		internal string property;
		internal Vector3 end;

		public TweenParms Prop(string p_propName, Vector3 p_endVal)
		{
			property = p_propName;
			end = p_endVal;
			return this;
		}
	}

	public class SequenceParms
	{
		internal int loops = 1, id;

		public SequenceParms Loops(int p_loops, LoopType p_loopType)
		{
			loops = p_loops;
			return this;
		}

		public SequenceParms IntId(int p_intId)
		{
			id = p_intId;
			return this;
		}
	}

	public class Tweener
	{
		internal Transform target;
		internal float duration;
		internal TweenParms parms;

		internal Vector3 value {
			get { return (Vector3)typeof(Transform).GetField(parms.property).GetValue(target); }
			set { typeof(Transform).GetField(parms.property).SetValue(target, value); }
		}
	}

	public class Sequence
	{
		internal SequenceParms parms;
		List<Tweener> tweens = new List<Tweener>();
		bool done;

		public Sequence(SequenceParms p_parms)
		{
			parms = p_parms;
		}

		public void Append(Tweener p_twMember)
		{
			tweens.Add(p_twMember);
		}

		public void Play()
		{
			HOTween.sequences.Add(this);
			Engine.Run(tweens[0].target, Run());
		}

		// Each tween moves from the value that it finds when it begins; the routine ends with its target.
		IEnumerator Run()
		{
			for (int loop = 0; loop < parms.loops; loop++) {
				foreach (var tween in tweens) {
					Vector3 start = tween.value;
					for (float t = 0; t < tween.duration; ) {
						yield return null;
						if (done)
							yield break;
						t += Time.deltaTime;
						tween.value = Vector3.Lerp(start, tween.parms.end, t / tween.duration);
					}
				}
			}
			HOTween.sequences.Remove(this);
		}

		internal void Complete()
		{
			done = true;
			foreach (var tween in tweens)
				tween.value = tween.parms.end;
		}
	}

	public static class HOTween
	{
		internal static List<Sequence> sequences = new List<Sequence>();

		public static Tweener To(Transform p_target, float p_duration, TweenParms p_parms)
		{
			return new Tweener { target = p_target, duration = p_duration, parms = p_parms };
		}

		// Ends the sequences with this IntId at their end values.
		public static void Complete(int p_id)
		{
			foreach (var sequence in sequences.FindAll(s => s.parms.id == p_id)) {
				sequence.Complete();
				sequences.Remove(sequence);
			}
		}
	}
}
