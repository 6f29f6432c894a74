/*
 * PlayMaker action that, when its state is entered, adds a mixing transform to a named animation
 * on the target GameObject. This limits the animation to that child transform and, optionally, its
 * descendants. The action then finishes immediately.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory(ActionCategory.Animation)]
	[Tooltip("Play an animation on a subset of the hierarchy. E.g., A waving animation on the upper body.")]
	public class AddMixingTransform : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(Animation))]
		[Tooltip("The GameObject playing the animation.")]
		public FsmOwnerDefault gameObject;

		[RequiredField]
		[Tooltip("The name of the animation to mix. NOTE: The animation should already be added to the Animation Component on the GameObject.")]
		public FsmString animationName;

		[RequiredField]
		[Tooltip("The mixing transform. E.g., root/upper_body/left_shoulder")]
		public FsmString transform;
		
		[Tooltip("If recursive is true all children of the mix transform will also be animated.")]
		public FsmBool recursive;


		public override void Reset()
		{
			gameObject = null;
			animationName = "";
			transform = "";
			// Recursive defaults to true, so children of the mix transform are included unless
			// this is turned off.
			recursive = true;
		}
		
		public override void OnEnter()
		{
			DoAddMixingTransform();
			Finish();
		}
		
		void DoAddMixingTransform()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go == null)
			{
				return;
			}
			
			var animation = go.GetComponent<Animation>();
			if (animation == null)
			{
				return;
			}
			
			// An animation name that is not on the component gives null, and the action ends
			// without any change.
			var animationState = animation[animationName.Value];
			if (animationState == null)
			{
				return;
			}
			
			// The path is looked up relative to the target's own transform, for example
			// root/upper_body.
			var mixTransform = go.transform.Find(transform.Value);
			
			animationState.AddMixingTransform(mixTransform, recursive.Value);
		}
	}
}
