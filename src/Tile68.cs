/// <summary>
/// Inherits all behaviour from Tile and only reports 68 as its tile identifier.
/// </summary>
public class Tile68 : Tile {
	public Tile68 () : base () {
	}
	
	public override int GetTileID () {
		return 68;
	}
}
