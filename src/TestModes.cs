/// <summary>
/// Test modes ManagerTest can hold; none is defined yet.
/// </summary>
public enum TestModes
{
}
