/*
 * Ready-made AnimationCurve easing shapes over time 0 to 1, plus a helper that prints a curve's
 * keyframes to the console. Each Keyframe reads (time, value, inTangent, outTangent). The fields
 * are static and mutable, so editing a curve through one caller changes it for every other caller.
 */
using UnityEngine;

public static class Eases
{

	public static AnimationCurve flat 				= new AnimationCurve(new Keyframe(0.0f, 0.0f, 0.0f, 1.0f), new Keyframe(1.0f, 1.0f, 1.0f, 0.0f)) ;
	public static AnimationCurve flatOut 			= new AnimationCurve(new Keyframe(0.0f, 1.0f, 0.0f, -1.0f), new Keyframe(1.0f, 0.0f, -1.0f, 0.0f)) ;
	/// <summary>
	/// A slope of 0 at the start and 2 at the end makes this Hermite segment equal to t squared, so
	/// t = 0.5 gives 0.25.
	/// </summary>
	public static AnimationCurve easeIn 			= new AnimationCurve(new Keyframe(0.0f, 0.0f, 0.0f, 0.0f), new Keyframe(1.0f, 1.0f, 2.0f, 2.0f)) ;
	/// <summary>
	/// Slopes of 2 then 0 make this 2t minus t squared, so t = 0.5 gives 0.75.
	/// </summary>
	public static AnimationCurve easeOut 			= new AnimationCurve(new Keyframe(0.0f, 0.0f, 2.0f, 2.0f), new Keyframe(1.0f, 1.0f, 0.0f, 0.0f)) ;
	public static AnimationCurve easeInAndOut 		= AnimationCurve.EaseInOut(0.0f, 0.0f, 1.0f, 1.0f) ;
	public static AnimationCurve bounceIn 			= new AnimationCurve(
		new Keyframe(0.0f, 0.0f, 1.428571f, 2.848302f), 
		new Keyframe(0.07f, 0.1f, 0.08928579f, 0.08928579f), 
		new Keyframe(0.15f, 0.0f, -2.568902f, 2.688371f), 
		new Keyframe(0.25f, 0.15f, 0.0f, 0.0f), 
		new Keyframe(0.35f, 0.0f, -2.329681f, 3.210844f), 
		new Keyframe(0.55f, 0.35f, -1.788139e-07f, -1.788139e-07f), 
		new Keyframe(0.75f, 0.0f, -2.632247f, 3.289316f), 
		new Keyframe(1.0f, 1.0f, 0.0f, 0.0f)) ;
	public static AnimationCurve bounceOut 			= new AnimationCurve(new Keyframe(0.0f, 0.0f, 2.0f, 1.26206f), new Keyframe(0.5f, 1.0f, 1.932033f, -5.159708f), new Keyframe(0.7f, 1.0f, 4.046821f, -1.81694f), new Keyframe(0.9f, 1.0f, 2.078698f, -2.746061f), new Keyframe(1.0f, 1.0f, 3.006213f, 0.0f)) ;
	public static AnimationCurve comeBack 			= new AnimationCurve(new Keyframe(0.0f, 0.0f, 2.002791f, 2.002791f), new Keyframe(0.5f, 1.0f, 0.0004315376f, 0.000431537f), new Keyframe(1.0f, 0.0f, -2.001928f, -2.001928f)) ;
	/// <summary>
	/// Slopes of about 6.67 (1 / 0.15) lift the value from 0 to 1 by time 0.15. It then holds flat
	/// until 0.85 and drops back to 0 by 1.
	/// </summary>
	public static AnimationCurve comeBackButHangInMiddle 	= new AnimationCurve(new Keyframe(0.0f, 0.0f, 6.666667f, 6.666667f), new Keyframe(0.15f, 1.0f, 0.0f, 0.0f), new Keyframe(0.85f, 1.0f, 0.0f, 0.0f), new Keyframe(1.0f, 0.0f, -6.666667f, -6.666667f)) ;

	public static void LogAnimationCurveData(AnimationCurve target)
	{
		// Logs one message per keyframe, so an empty curve logs nothing.
		for(int i = 0; i < target.length; i++)
		{
			Debug.Log("inTangent: " + target[i].inTangent + "\noutTangent: " + target[i].outTangent + "\ntangentMode: " + target[i].tangentMode + "\ntime: " + target[i].time + "\nvalue: " + target[i].value) ;
		}
	}

}
