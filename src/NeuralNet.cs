/// <summary>
/// Gives the starting weights of its synapses.
/// </summary>
public static class NeuralNet
{
	private static System.Random random = new System.Random();

	/// <summary>
	/// A random weight from -1 to 1.
	/// </summary>
	public static double GetRandom()
	{
		return 2 * random.NextDouble() - 1;
	}
}
