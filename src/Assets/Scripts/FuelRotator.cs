// A fuel can: it turns like a coin and holds the fuel it gives (none: GameHandler's default).
public class FuelRotator : Rotator
{
	public int fuelAmount;
}
