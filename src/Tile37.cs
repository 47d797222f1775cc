/// <summary>
/// Tile 37 keeps every behaviour it inherits from Tile and only reports its id.
/// </summary>
public class Tile37 : Tile {
	public Tile37 () : base () {
	}
	
	public override int GetTileID () {
		return 37;
	}
}
