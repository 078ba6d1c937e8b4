/// <summary>
/// The move buttons' layout: DEFAULT keeps the main buttons, INDEPENDENT uses the Alt ones.
/// </summary>
public enum CONTROL { DEFAULT, INDEPENDENT }
