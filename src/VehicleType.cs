/// <summary>
/// The vehicles, by their index (Motorcycle_Controller.carIdx).
/// </summary>
public enum VehicleType {
	MiniFJ,
	Worminator,
	ChampDragster,
	RockCreeper,
	DirtRacer,
	Locomotrux,
	MadBeast,
	RetroRally,
	Raptor,
	MotorOnAxle,
	Basilisk,
	MudBogger,
	SwampBuggy,
	UDIN2
}
