// Stand-in for DOTween (DG.Tweening): the scale tween, relative and yoyo, played and paused by its target.
using UnityEngine;

namespace DG.Tweening
{
	public enum LoopType { Yoyo }

	/// <summary>
	/// A tween kept on its target's object, so it advances each frame in scaled time and goes with the scene.
	/// </summary>
	public class Tweener : MonoBehaviour
	{
		internal Transform target;
		internal Vector3 from, to;
		internal float duration;
		internal bool playing = true;
		float elapsed;
		bool yoyo;

		void Update()
		{
			if (!playing)
				return;
			elapsed += Time.deltaTime;
			float t = elapsed / duration;
			t = yoyo ? 1 - System.Math.Abs(t % 2 - 1) : System.Math.Min(t, 1);
			target.localScale = from + (to - from) * t;
		}

		public Tweener SetRelative()
		{
			to = from + to;
			return this;
		}

		/// <summary>
		/// Only endless back-and-forth (-1, Yoyo) is called here.
		/// </summary>
		public Tweener SetLoops(int loops, LoopType loopType)
		{
			yoyo = loops == -1 && loopType == LoopType.Yoyo;
			return this;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Tweener tween = target.gameObject.AddComponent<Tweener>();
			(tween.target, tween.from, tween.to, tween.duration) = (target, target.localScale, endValue, duration);
			return tween;
		}

		public static void DOPlay(this Component target) => Play(target, true);
		public static void DOPause(this Component target) => Play(target, false);

		static void Play(Component target, bool playing)
		{
			Tweener tween = target.GetComponent<Tweener>();
			if (tween)
				tween.playing = playing;
		}
	}
}
