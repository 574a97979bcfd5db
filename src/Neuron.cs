/// <summary>
/// A node of a NeuralNet; Synapses join an input neuron to an output neuron.
/// </summary>
public class Neuron
{
}
