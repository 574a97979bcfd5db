public enum PokemonTypes
{
	normal,
}
