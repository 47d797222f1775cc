/// <summary>
/// Inherits all behaviour from Tile and only reports 80 as its tile identifier.
/// </summary>
public class Tile80 : Tile {
	public Tile80 () : base () {
	}
	
	public override int GetTileID () {
		return 80;
	}
}
