/// <summary>
/// Inherits all behaviour from Tile and only reports 84 as its tile identifier.
/// </summary>
public class Tile84 : Tile {
	public Tile84 () : base () {
	}
	
	public override int GetTileID () {
		return 84;
	}
}
