/// <summary>
/// Takes all behaviour from Tile9 and only changes the identifier.
/// </summary>
public class Tile60 : Tile9 {
	public Tile60 () : base () {
	}
	
	public override int GetTileID () {
		return 60;
	}
}
