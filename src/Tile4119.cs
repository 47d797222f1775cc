/// <summary>
/// Tile 4119 keeps every behaviour it inherits from Tile and only reports its id.
/// </summary>
public class Tile4119 : Tile {
	public Tile4119 () : base () {
	}
	
	public override int GetTileID () {
		return 4119;
	}
}
