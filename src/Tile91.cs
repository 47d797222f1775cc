/// <summary>
/// Inherits all behaviour from Tile and only reports 91 as its tile identifier.
/// </summary>
public class Tile91 : Tile {
	public Tile91 () : base () {
	}
	
	public override int GetTileID () {
		return 91;
	}
}
