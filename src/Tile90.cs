/// <summary>
/// Inherits all behaviour from Tile and only reports 90 as its tile identifier.
/// </summary>
public class Tile90 : Tile {
	public Tile90 () : base () {
	}
	
	public override int GetTileID () {
		return 90;
	}
}
