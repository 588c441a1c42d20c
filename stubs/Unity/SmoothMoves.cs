// Stands in for the SmoothMoves 2D bone animation plug-in: nothing is drawn, but clips play for one second each (looping or once, then the queued clip).
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SmoothMoves
{
	public class AnimationClipSM_Lite
	{
		public float fps = 30f;
	}

	public class AnimationStateSM
	{
		AnimationClip mClip;
		public WrapMode wrapMode { get; set; }
		public float normalizedTime { get; set; }
		public AnimationClip clip { get { return mClip ?? (mClip = new AnimationClip()); } }
	}

	public class UserTriggerEvent
	{
		public string boneName;
		public string tag;
	}

	[RequireComponent(typeof(MeshRenderer))]
	public class BoneAnimation : MonoBehaviour
	{
		// The hero scripts name seven clips (stand, run, attack, skill, shouji, die, win).
		public AnimationClipSM_Lite[] mAnimationClips = Enumerable.Range(0, 7).Select(i => new AnimationClipSM_Lite()).ToArray();
		public Color mMeshColor = Color.white;
		public bool updateColors;
		readonly Dictionary<string, AnimationStateSM> mStates = new Dictionary<string, AnimationStateSM>();
		readonly Queue<string> mQueued = new Queue<string>();
		AnimationStateSM mPlaying;

		public AnimationStateSM this[string animationName]
		{
			get
			{
				AnimationStateSM s;
				if (!mStates.TryGetValue(animationName, out s)) mStates[animationName] = s = new AnimationStateSM();
				return s;
			}
		}
		public AnimationStateSM this[int clipIndex] { get { return this["#" + clipIndex]; } }
		public int GetClipCount() { return mAnimationClips.Length; }
		public bool IsPlaying(string animationName) { return mPlaying == this[animationName]; }
		public void Play(int clipIndex) { Play("#" + clipIndex); }
		public void Play(string animationName)
		{
			mQueued.Clear();
			AnimationStateSM s = this[animationName];
			if (mPlaying != s && mPlaying != null) mPlaying.normalizedTime = 0f;
			if (s.normalizedTime >= 1f) s.normalizedTime = 0f;
			mPlaying = s;
		}
		public void PlayQueued(string animationName)
		{
			if (mPlaying == null) Play(animationName);
			else mQueued.Enqueue(animationName);
		}
		public void Stop()
		{
			foreach (AnimationStateSM s in mStates.Values) s.normalizedTime = 0f;
			mPlaying = null;
			mQueued.Clear();
		}
		// A bone is a child transform of the same name.
		public Transform GetBoneTransform(string boneName)
		{
			Transform bone = transform.Find(boneName);
			if (bone == null)
			{
				bone = new GameObject(boneName).transform;
				bone.parent = transform;
				bone.localPosition = Vector3.zero;
			}
			return bone;
		}

		void Update()
		{
			if (mPlaying == null) return;
			float t = mPlaying.normalizedTime + Time.deltaTime;
			if (t < 1f || mPlaying.wrapMode == WrapMode.Loop)
			{
				mPlaying.normalizedTime = t % 1f;
				return;
			}
			// A clip played once ends at 1 and stops; the next Play of it starts again from 0.
			mPlaying.normalizedTime = 1f;
			mPlaying = null;
			if (mQueued.Count > 0)
			{
				mPlaying = this[mQueued.Dequeue()];
				mPlaying.normalizedTime = 0f;
			}
		}
	}
}
