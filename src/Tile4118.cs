/// <summary>
/// Tile 4118 keeps every behaviour it inherits from Tile and only reports its id.
/// </summary>
public class Tile4118 : Tile {
	public Tile4118 () : base () {
	}
	
	public override int GetTileID () {
		return 4118;
	}
}
