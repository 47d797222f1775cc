/// <summary>
/// Inherits all behaviour from Tile and only reports 64 as its tile identifier.
/// </summary>
public class Tile64 : Tile {
	public Tile64 () : base () {
	}
	
	public override int GetTileID () {
		return 64;
	}
}
