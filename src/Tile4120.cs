/// <summary>
/// Tile 4120 keeps every behaviour it inherits from Tile and only reports its id.
/// </summary>
public class Tile4120 : Tile {
	public Tile4120 () : base () {
	}
	
	public override int GetTileID () {
		return 4120;
	}
}
