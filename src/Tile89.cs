/// <summary>
/// Inherits all behaviour from Tile and only reports 89 as its tile identifier.
/// </summary>
public class Tile89 : Tile {
	public Tile89 () : base () {
	}
	
	public override int GetTileID () {
		return 89;
	}
}
