/*
 * Implements the logistic function for doubles, along with its derivative written in terms of an
 * output.
 */
using UnityEngine;

public static class Sigmoid 
{
	public static double Output(double x)
	{
		// Beyond ±45 it returns exactly 0 or 1 without calling Exp; in between, Exp runs in float
		// precision, for example Output(0) = 0.5.
		return x < -45.0 ? 0.0 : x > 45.0 ? 1.0 : 1.0 / (1.0 + UnityEngine.Mathf.Exp((float)-x));	
	}

	public static double Derivative(double x)
	{
		// Expects x to already be Output(z), since σ'(z) = σ(z)(1 − σ(z)); x = 0.5 gives 0.25.
		return x * (1 - x);	
	}
}
