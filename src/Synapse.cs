/*
 * A weighted connection between two neurons; the constructor draws its starting weight from
 * NeuralNet.GetRandom and leaves WeightDelta at 0.
 */
using UnityEngine;

public class Synapse 
{
	public Synapse (Neuron inputNeuron, Neuron outputNeuron)
	{
		InputNeuron = inputNeuron;
		OutputNeuron = outputNeuron;
		Weight = NeuralNet.GetRandom ();
	}

	public Neuron InputNeuron { get; set; }
	public Neuron OutputNeuron { get; set; }
	public double Weight { get; set; }
	public double WeightDelta { get; set; }
}
