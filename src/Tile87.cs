/// <summary>
/// Inherits all behaviour from Tile and only reports 87 as its tile identifier.
/// </summary>
public class Tile87 : Tile {
	public Tile87 () : base () {
	}
	
	public override int GetTileID () {
		return 87;
	}
}
