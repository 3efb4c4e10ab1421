// Stand-in for DOTween: only the members that the game calls. Tweens run
// each frame from a hidden behaviour's Update, on Time.deltaTime; paths are straight segments.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback ();
	public enum Ease { Linear, InOutQuad, InOutQuint, OutQuad }
	public enum PathType { CatmullRom }
	public enum PathMode { Full3D }

	public class Tween
	{
		internal static readonly List<Tween> running = new();

		static Tween () => new GameObject("[DOTween]").AddComponent<TweenRunner>();

		readonly float duration;
		readonly Func<Action<float>> begin;
		Action<float> step;
		float delay, elapsed;
		Ease ease = Ease.OutQuad;
		TweenCallback onStart, onUpdate, onComplete;
		internal Vector3? lookForward;

		// begin: at the delay's end, takes the start value and returns the eased step.
		internal Tween (float duration, Func<Action<float>> begin)
		{
			this.duration = duration;
			this.begin = begin;
			running.Add(this);
		}

		public Tween SetDelay (float delay) { this.delay = delay; return this; }
		public Tween SetEase (Ease ease) { this.ease = ease; return this; }
		/// <summary>
		/// lookAhead is ignored here, and the path step only turns the target's yaw to match the
		/// current segment, whereas DOTween looks ahead along the path.
		/// </summary>
		public Tween SetLookAt (float lookAhead, Vector3 forward) { lookForward = forward; return this; }
		public Tween OnStart (TweenCallback action) { onStart = action; return this; }
		public Tween OnUpdate (TweenCallback action) { onUpdate = action; return this; }
		public Tween OnComplete (TweenCallback action) { onComplete = action; return this; }

		internal bool Advance ()
		{
			elapsed += Time.deltaTime;
			if (elapsed < delay)
				return false;
			if (step == null)
			{
				step = begin();
				onStart?.Invoke();
			}
			float t = duration > 0 ? Math.Min((elapsed - delay) / duration, 1f) : 1f;
			step(Evaluate(t));
			onUpdate?.Invoke();
			if (t < 1f)
				return false;
			onComplete?.Invoke();
			return true;
		}

		float Evaluate (float t)
		{
			if (ease == Ease.Linear)
				return t;
			if (ease == Ease.OutQuad)
				return 1 - (1 - t) * (1 - t);
			float power = ease == Ease.InOutQuad ? 2 : 5;
			return t < 0.5f ? MathF.Pow(2 * t, power) / 2 : 1 - MathF.Pow(2 - 2 * t, power) / 2;
		}
	}

	class TweenRunner : MonoBehaviour
	{
		void Update ()
		{
			foreach (var tween in Tween.running.ToArray())
				if (tween.Advance())
					Tween.running.Remove(tween);
		}
	}

	public static class DOTween
	{
		public static Tween To (Func<float> getter, Action<float> setter, float endValue, float duration) =>
			new Tween(duration, () => { float from = getter(); return t => setter(from + (endValue - from) * t); });

		public static Tween To (Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration) =>
			new Tween(duration, () => { var from = getter(); return t => setter(Vector3.Lerp(from, endValue, t)); });
	}

	public static class DOVirtual
	{
		public static Tween DelayedCall (float delay, TweenCallback callback) =>
			new Tween(0, () => t => { }).SetDelay(delay).OnComplete(callback);
	}

	public static class ShortcutExtensions
	{
		public static Tween DOLocalMoveX (this Transform target, float endValue, float duration) =>
			DOTween.To(() => target.localPosition.x, x => target.localPosition = target.localPosition with { x = x }, endValue, duration);

		public static Tween DOLocalMove (this Transform target, Vector3 endValue, float duration) =>
			DOTween.To(() => target.localPosition, v => target.localPosition = v, endValue, duration);

		/// <summary>
		/// The stub lerps each Euler angle directly, so it can turn the long way round, whereas
		/// DOTween's default rotate mode takes the shortest turn.
		/// </summary>
		public static Tween DOLocalRotate (this Transform target, Vector3 endValue, float duration) =>
			DOTween.To(() => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration);

		public static Tween DOFade (this AudioSource target, float endValue, float duration) =>
			DOTween.To(() => target.volume, v => target.volume = v, endValue, duration);

		// Runs from the current position through the waypoints at an even speed.
		public static Tween DOPath (this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode, int resolution, Color gizmoColor)
		{
			// pathType, pathMode, resolution and gizmoColor are ignored here, whereas DOTween
			// builds a Catmull-Rom curve through the waypoints.
			Tween tween = null;
			return tween = new Tween(duration, () =>
			{
				var points = new List<Vector3> { target.position };
				points.AddRange(path);
				float Span (int i) => (points[i] - points[i - 1]).magnitude;
				float length = 0;
				for (int i = 1; i < points.Count; i++)
					length += Span(i);
				return t =>
				{
					float left = t * length;
					int i = 1;
					for (; i < points.Count - 1 && left > Span(i); i++)
						left -= Span(i);
					var segment = points[i] - points[i - 1];
					target.position = points[i - 1] + segment * (Span(i) > 0 ? left / Span(i) : 1);
					if (tween.lookForward is Vector3 forward)
						target.rotation = Quaternion.Euler(new Vector3(0, Yaw(segment) - Yaw(forward), 0));
				};
			});
		}

		static float Yaw (Vector3 direction) => MathF.Atan2(direction.x, direction.z) * 180f / MathF.PI;
	}
}
