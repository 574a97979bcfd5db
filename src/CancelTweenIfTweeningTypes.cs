/// <summary>
/// What TweenThis cancels on the target before a new tween starts.
/// </summary>
public enum CancelTweenIfTweeningTypes
{
	dontCancel,
	cancelIfTweening,
	cancelIfTweeningSameTweenAction,
	cancelDupeTweenActionIfTweeningSameTweenAction,
}
