/// <summary>
/// Inherits all behaviour from Tile and only reports 76 as its tile identifier.
/// </summary>
public class Tile76 : Tile {
	public Tile76 () : base () {
	}
	
	public override int GetTileID () {
		return 76;
	}
}
