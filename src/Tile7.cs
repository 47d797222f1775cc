/// <summary>
/// Inherits all behaviour from Tile and only reports 7 as its tile identifier.
/// </summary>
public class Tile7 : Tile {
	public Tile7 () : base () {
	}
	
	public override int GetTileID () {
		return 7;
	}
}
