/// <summary>
/// Inherits the Tile4026 crash rule.
/// </summary>
public class Tile4027 : Tile4026 {
	public Tile4027 () : base () {
	}
	
	public override int GetTileID () {
		return 4027;
	}
}
