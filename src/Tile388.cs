/// <summary>
/// Tile 388 reuses every Tile42 behaviour unchanged and only reports its own id.
/// </summary>
public class Tile388 : Tile42 {
	public Tile388 () : base () {
	}
	
	public override int GetTileID () {
		return 388;
	}
}
