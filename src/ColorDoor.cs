/*
 * Loops this object's material colour through half-intensity red, green and yellow, 0.3 s each,
 * forever.
 */
using DG.Tweening;
using UnityEngine;

	public class ColorDoor : MonoBehaviour
	{

		private Material mat;

		void Start(){
			mat = GetComponent<Renderer> ().material;
			var sequencue = DOTween.Sequence();
			sequencue.Append (mat.DOColor (Color.red*0.5f, 0.3f));
			sequencue.Append (mat.DOColor (Color.green*0.5f, 0.3f));
			sequencue.Append (mat.DOColor (Color.yellow*0.5f, 0.3f));
			sequencue.SetLoops (-1, LoopType.Restart).SetEase (Ease.Linear);
		}
	}
