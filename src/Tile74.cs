/// <summary>
/// Inherits all behaviour from Tile and only reports 74 as its tile identifier.
/// </summary>
public class Tile74 : Tile {
	public Tile74 () : base () {
	}
	
	public override int GetTileID () {
		return 74;
	}
}
