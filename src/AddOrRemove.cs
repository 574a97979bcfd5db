public enum AddOrRemove
{
	Add,
	Remove,
}
