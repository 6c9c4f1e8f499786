/// <summary>
/// Two control modes numbered from one, so a default zero value names neither.
/// </summary>
public enum ControlMode
{
simple = 1,
touch = 2
}
