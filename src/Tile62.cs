/// <summary>
/// Inherits all behaviour from Tile and only reports 62 as its tile identifier.
/// </summary>
public class Tile62 : Tile {
	public Tile62 () : base () {
	}
	
	public override int GetTileID () {
		return 62;
	}
}
