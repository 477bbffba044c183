/// <summary>
/// An enum of two selection states: SelectMenu (0) and SelectGun (1).
/// </summary>
public enum SelectState
{
	SelectMenu,
	SelectGun,
}
