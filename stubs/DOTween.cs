// Stand-in for DOTween (DG.Tweening): linear tweens advanced by the engine stand-in's frame loop over scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum LogBehaviour { Default, Verbose, ErrorsOnly }

	public interface IDOTweenInit
	{
		IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity);
	}

	public abstract class Tween
	{
		public UnityEngine.Object target;
		public float duration;
		public float elapsed;
		public bool active = true;
		public TweenCallback onComplete;
		internal Action begin;
		internal Action<float> apply;
	}

	public class Tweener : Tween
	{
	}

	public class DOTween : IDOTweenInit
	{
		internal static List<Tween> tweens = new List<Tween>();

		/// <summary>
		/// Init ignores its three options here and returns a fresh object each call, while DOTween
		/// applies recycling, safe mode and log behaviour from them.
		/// </summary>
		public static IDOTweenInit Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
		{
			return new DOTween();
		}

		/// <summary>
		/// Both capacities are ignored here, while DOTween uses them to set how many tweeners and
		/// sequences it can run at once.
		/// </summary>
		public IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity) { return this; }

		public static void Clear(bool destroy = false)
		{
			foreach (Tween t in tweens)
				t.active = false;
			tweens.Clear();
		}

		// Called by the frame loop with the scaled delta time. A tween reads its start value on its
		// first update, moves linearly to the end, then sets the end value and calls OnComplete.
		public static void tick(float dt)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (!t.active)
					continue;
				if (t.target == null)
				{
					kill(t);
					continue;
				}
				if (t.begin != null)
				{
					t.begin();
					t.begin = null;
				}
				t.elapsed += dt;
				if (t.elapsed < t.duration)
				{
					// Progress is applied linearly here, while DOTween eases a tween with OutQuad
					// unless another ease is set.
					t.apply(t.elapsed / t.duration);
					continue;
				}
				t.apply(1f);
				kill(t);
				if (t.onComplete != null)
					t.onComplete();
			}
		}

		internal static void kill(Tween t)
		{
			t.active = false;
			tweens.Remove(t);
		}

		internal static Tweener add(UnityEngine.Object target, float duration, Action begin, Action<float> apply)
		{
			Tweener t = new Tweener { target = target, duration = duration, begin = begin, apply = apply };
			tweens.Add(t);
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			Vector3 from = Vector3.zero;
			return DOTween.add(target, duration, () => from = target.position, p =>
			{
				Vector3 v = from + (endValue - from) * p;
				target.position = snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v;
			});
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			Vector3 from = Vector3.zero;
			return DOTween.add(target, duration, () => from = target.localScale, p =>
				target.localScale = from + (endValue - from) * p);
		}

		// Kills the tweens whose target is this component, without completing them unless asked.
		public static int DOKill(this Component target, bool complete = false)
		{
			int count = 0;
			foreach (Tween t in DOTween.tweens.ToArray())
			{
				if (!ReferenceEquals(t.target, target))
					continue;
				DOTween.kill(t);
				count++;
				if (complete)
				{
					if (t.begin != null) t.begin();
					t.apply(1f);
					if (t.onComplete != null) t.onComplete();
				}
			}
			return count;
		}
	}

	public static class DOTweenModuleUI
	{
		public static Tweener DOFade(this Image target, float endValue, float duration)
		{
			return fade(target, endValue, duration);
		}

		public static Tweener DOFade(this Text target, float endValue, float duration)
		{
			return fade(target, endValue, duration);
		}

		static Tweener fade(Graphic target, float endValue, float duration)
		{
			float from = 0f;
			return DOTween.add(target, duration, () => from = target.color.a, p =>
			{
				Color c = target.color;
				c.a = from + (endValue - from) * p;
				target.color = c;
			});
		}

		public static Tweener DOFillAmount(this Image target, float endValue, float duration)
		{
			float from = 0f;
			return DOTween.add(target, duration, () => from = target.fillAmount, p => target.fillAmount = from + (endValue - from) * p);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}
}
