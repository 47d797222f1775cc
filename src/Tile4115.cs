/// <summary>
/// Tile 4115 keeps every behaviour it inherits from Tile and only reports its id.
/// </summary>
public class Tile4115 : Tile {
	public Tile4115 () : base () {
	}
	
	public override int GetTileID () {
		return 4115;
	}
}
