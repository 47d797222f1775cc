/// <summary>
/// Tile 53 reuses every Tile2 behaviour unchanged and only reports its own id.
/// </summary>
public class Tile53 : Tile2 {
	public Tile53 () : base () {
	}
	
	public override int GetTileID () {
		return 53;
	}
}
