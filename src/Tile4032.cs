/// <summary>
/// Inherits the Tile4026 crash rule.
/// </summary>
public class Tile4032 : Tile4026 {
	public Tile4032 () : base () {
	}
	
	public override int GetTileID () {
		return 4032;
	}
}
