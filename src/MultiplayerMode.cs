/// <summary>
/// Lists the multiplayer modes; RANDOM_MODE is the only one.
/// </summary>
public enum MultiplayerMode { RANDOM_MODE }
