/// <summary>
/// Inherits all behaviour from Tile and only reports 8 as its tile identifier.
/// </summary>
public class Tile8 : Tile {
	public Tile8 () : base () {
	}
	
	public override int GetTileID () {
		return 8;
	}
}
