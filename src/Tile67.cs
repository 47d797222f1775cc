/// <summary>
/// Inherits all behaviour from Tile and only reports 67 as its tile identifier.
/// </summary>
public class Tile67 : Tile {
	public Tile67 () : base () {
	}
	
	public override int GetTileID () {
		return 67;
	}
}
