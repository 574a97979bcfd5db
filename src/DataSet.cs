/*
 * Holds one input vector together with its target vector; both arrays are stored by reference.
 */
using UnityEngine;

public class DataSet 
{
	public DataSet (double[] values, double[] targets)
	{
		Values = values;
		Targets = targets;
	}

	public double[] Values { get; set; }
	public double[] Targets { get; set; }
}
