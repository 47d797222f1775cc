/// <summary>
/// Inherits the Tile4032 crash rule, itself taken from Tile4026.
/// </summary>
public class Tile4077 : Tile4032 {
	public Tile4077 () : base () {
	}
	
	public override int GetTileID () {
		return 4077;
	}
}
