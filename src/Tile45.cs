/// <summary>
/// Tile 45 keeps every behaviour it inherits from Tile and only reports its id.
/// </summary>
public class Tile45 : Tile {
	public Tile45 () : base () {
	}
	
	public override int GetTileID () {
		return 45;
	}
}
