/// <summary>
/// Race kinds; GameManager.Awake reads one from Database.racemode.
/// </summary>
public enum RaceMode { Single, Multiplayer }
